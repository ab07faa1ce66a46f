using UnityEngine;

/// <summary>
/// Water quality settings.
/// </summary>
public enum WaterQuality
{
    /// <summary>
    /// Highest water quality.
    /// </summary>
    High = 2,

    /// <summary>
    /// Medium water quality.
    /// </summary>
    Medium = 1,

    /// <summary>
    /// Lowest water quality.
    /// </summary>
    Low = 0
}
