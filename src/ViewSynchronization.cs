/// <summary>
/// This setting defines if and how the PhotonView will synchronize the loaded Component.
/// </summary>
/// <remarks>
/// Values are: Off, ReliableDeltaCompressed, Unreliable and UnreliableOnChange.
/// </remarks>
public enum ViewSynchronization
{
    /// <summary>
    /// Turns synchronization and updates off.
    /// </summary>
    Off = 0,

    /// <summary>
    /// Reliable synchronization using delta compression.
    /// </summary>
    ReliableDeltaCompressed = 1,

    /// <summary>
    /// Unreliable messages can be lost. It
    /// should only be used for consecutive streams.
    /// </summary>
    Unreliable = 2,

    /// <summary>
    /// Unreliable messages can be lost. It
    /// should only be used for consecutive streams.
    /// It sends messages only if they don't match the previous state.
    /// </summary>
    UnreliableOnChange = 3
}
