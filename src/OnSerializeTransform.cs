
/// <summary>
/// Serialization option.
/// </summary>
public enum OnSerializeTransform
{
    /// <summary>
    /// Only the position of the Transform is synced via PhotonTransformView.
    /// </summary>
    OnlyPosition = 0,

    /// <summary>
    /// Only the rotation of the Transform is synced via PhotonTransformView.
    /// </summary>
    OnlyRotation = 1,

    /// <summary>
    /// Only the scale of the Transform is synced via PhotonTransformView.
    /// </summary>
    OnlyScale = 2,

    /// <summary>
    /// The position and rotation of the Transform get synced via PhotonTransformView (set scale manually if it should change).
    /// </summary>
    PositionAndRotation = 3,

    /// <summary>
    /// Position, rotation and scale of the transform get synced via PhotonTransformView.
    /// </summary>
    All = 4,
}
