
/// <summary>
/// Options to Serialize Rigidbodies (synced by PhotonRigidbodyView).
/// </summary>
public enum OnSerializeRigidBody
{
    /// <summary>
    /// Only the velocity is synced via PhotonRigidBodyView.
    /// </summary>
    OnlyVelocity = 0,

    /// <summary>
    /// Only the angular velocity is synced via PhotonRigidBodyView.
    /// </summary>
    OnlyAngularVelocity = 1,

    /// <summary>
    /// Angular- and velocity are synced by PhotonRigidBodyView.
    /// </summary>
    All = 2,
}
