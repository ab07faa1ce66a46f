// Stand-in for Photon PUN (the game's server can't be had): RoomInfo, Room, RoomOptions and
// TypedLobby. The only room is the one the local player creates; it holds that player alone, and
// its custom properties merge and announce OnPhotonCustomRoomPropertiesChanged.
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class RoomInfo
{
    private readonly Hashtable customProperties = new Hashtable();

    public string Name { get; protected set; }

    public byte MaxPlayers { get; protected set; }

    public Hashtable CustomProperties
    {
        get { return customProperties; }
    }
}

public class Room : RoomInfo
{
    /// <summary>
    /// RPCs sent with a buffered target while this room lasted. No other player ever joins to
    /// receive them.
    /// </summary>
    internal readonly List<BufferedRpc> bufferedRpcs = new List<BufferedRpc>();

    /// <summary>
    /// Objects made by PhotonNetwork.Instantiate/InstantiateSceneObject in this room; leaving the
    /// room destroys those still there.
    /// </summary>
    internal readonly List<GameObject> instantiated = new List<GameObject>();

    internal Room(string roomName, RoomOptions options)
    {
        Name = roomName;
        MaxPlayers = options == null ? (byte)0 : options.MaxPlayers;
        IsOpen = true;
    }

    public bool IsOpen { get; set; }

    /// <summary>
    /// Merges the properties (a null value removes its key) unless expectedValues, when given,
    /// differ from the current ones. Then OnPhotonCustomRoomPropertiesChanged runs with the change.
    /// </summary>
    public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
    {
        Hashtable changed = PhotonNetwork.MergeProperties(CustomProperties, propertiesToSet, expectedValues);
        if (changed != null && PhotonNetwork.room == this)
        {
            PhotonNetwork.SendCallback("OnPhotonCustomRoomPropertiesChanged", changed);
        }
    }
}

internal class BufferedRpc
{
    public PhotonPlayer sender;
    public int viewID;
    public string methodName;
    public object[] parameters;
}

public class RoomOptions
{
    public byte MaxPlayers;
}

public class TypedLobby
{
}
