using ExitGames.Client.Photon;
using System;
using UnityEngine;

/// <summary>
/// State of the connection to the Photon servers.
/// </summary>
public enum ConnectionState
{
    Disconnected = 0,
    Connecting = 1,
    Connected = 2,
    Disconnecting = 3,
    InitializingApplication = 4
}

/// <summary>
/// The type of server the client is connected to.
/// </summary>
public enum ServerConnection
{
    MasterServer = 0,
    GameServer = 1,
    NameServer = 2
}

/// <summary>
/// How much is logged by the networking layer.
/// </summary>
public enum PhotonLogLevel
{
    ErrorsOnly = 0,
    Informational = 1,
    Full = 2
}

/// <summary>
/// How a room gets joined.
/// </summary>
public enum JoinMode : byte
{
    /// <summary>
    /// Backed by byte, so any added value must stay within 0 to 255.
    /// </summary>
    Default = 0,
    CreateIfNotExists = 1,
    JoinOrRejoin = 2,
    RejoinOnly = 3
}

/// <summary>
/// Internal, so only code in this assembly can use these join kinds; JoinMode above is the public
/// one.
/// </summary>
internal enum JoinType
{
    CreateRoom = 0,
    JoinRoom = 1,
    JoinRandomRoom = 2,
    JoinOrCreateRoom = 3
}

/// <summary>
/// Defines whether a property belongs to the game, an actor or both.
/// </summary>
[Flags]
public enum PropertyTypeFlag : byte
{
    None = 0,
    Game = 1,
    Actor = 2,
    /// <summary>
    /// 3 is Game | Actor (1 | 2), so flag tests for either bit succeed on it.
    /// </summary>
    GameAndActor = 3
}

/// <summary>
/// How authentication is done.
/// </summary>
public enum AuthModeOption
{
    Auth = 0,
    AuthOnce = 1,
    AuthOnceWss = 2
}

/// <summary>
/// Encryption mode of the connection.
/// </summary>
public enum EncryptionMode
{
    PayloadEncryption = 0,
    /// <summary>
    /// Values are explicit and not sequential; a new mode must not reuse 0 or 10.
    /// </summary>
    DatagramEncryption = 10
}

/// <summary>
/// Keys of the encryption data parameters.
/// </summary>
public static class EncryptionDataParameters
{
    /// <summary>
    /// Byte keys of one parameter table; each must stay distinct.
    /// </summary>
    public const byte Mode = 0;
    public const byte Secret1 = 1;
    public const byte Secret2 = 2;
}

/// <summary>
/// Implemented by components that write and read data of a PhotonView.
/// </summary>
public interface IPunObservable
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}

/// <summary>
/// Pool used to instantiate and destroy networked prefabs.
/// </summary>
public interface IPunPrefabPool
{
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);

    void Destroy(GameObject gameObject);
}
