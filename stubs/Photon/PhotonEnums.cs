// Stand-in for Photon PUN (the game's server can't be had): the PUN enums that src uses and does not
// define itself (PhotonTargets for RPCs, DisconnectCause for OnConnectionFail).

/// <summary>
/// Who an RPC goes to. Here the local player is alone in the room and is its master, so the All
/// kinds and MasterClient reach it, and the Others kinds reach no one.
/// </summary>
public enum PhotonTargets
{
    All,
    Others,
    MasterClient,
    AllBuffered,
    OthersBuffered,
    AllViaServer,
    AllBufferedViaServer
}

/// <summary>
/// Why a connection was lost. Never raised here: the local connection cannot fail.
/// </summary>
public enum DisconnectCause
{
    ExceptionOnConnect,
    Exception,
    DisconnectByServerTimeout,
    DisconnectByClientTimeout,
    MaxCcuReached
}
