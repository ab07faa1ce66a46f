using System;
using UnityEngine;

/// <summary>
/// Position of the banner on screen.
/// </summary>
public enum IronSourceBannerPosition
{
    /// <summary>
    /// Numbering starts at 1, so a zero-initialised field matches no named position.
    /// </summary>
    TOP = 1,
    BOTTOM = 2
}

/// <summary>
/// Size of the banner.
/// </summary>
public enum IronSourceBannerSize
{
    BANNER = 1,
    LARGE_BANNER = 2,
    RECTANGLE_BANNER = 3,
    [Obsolete]
    TABLET_BANNER = 4,
    SMART_BANNER = 5
}
