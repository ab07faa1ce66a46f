using UnityEngine;

/// <summary>
/// Defines the mode of end points considered
/// </summary>
public enum eEndPointsMode
{
    /// <summary>
    /// No explicit values, so members count from 0 in order, and inserting one shifts the rest.
    /// </summary>
    AUTO,
    AUTOCLOSED,
    EXPLICIT
}
/// <summary>
/// Defines the mode of orientation of the gameobject attached to the spline
/// </summary>
public enum eOrientationMode
{
    NODE,
    TANGENT
}

/// <summary>
/// Defines how the object should act at the spline end
/// </summary>
public enum eWrapMode
{
    ONCE,
    LOOP
}
