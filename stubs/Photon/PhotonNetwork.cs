// Stand-in for Photon PUN (the game's server can't be had): PhotonNetwork for one local client.
// Connecting succeeds at once; there is never another player's room, so JoinRandomRoom fails and
// CreateRoom makes a room that holds the local player alone, as its master. The PUN callbacks
// (OnConnectedToMaster, OnJoinedRoom, ...) run at once on every active MonoBehaviour that has a
// method of that name, as PUN sends them. Instantiate clones a prefab from Resources and gives its
// PhotonViews view IDs and an owner; LoadLevel loads the scene.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;
using UnityEngine.SceneManagement;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using Object = UnityEngine.Object;

public static class PhotonNetwork
{
    /// <summary>
    /// PUN's error code for "no room to join at random".
    /// </summary>
    private const short NoRandomMatchFound = 32760;

    /// <summary>
    /// View IDs are owner actor number * 1000 + a sub ID of 1 to 999.
    /// </summary>
    private const int MaxViewIds = 1000;

    private static readonly PhotonPlayer localPlayer = new PhotonPlayer(true);
    private static int lastViewSubId;

    /// <summary>
    /// Kept as set: the local player is always master, so it is the one that loads levels.
    /// </summary>
    public static bool automaticallySyncScene;

    /// <summary>
    /// When true, reaching the master server joins the lobby (OnJoinedLobby) instead of calling
    /// OnConnectedToMaster.
    /// </summary>
    public static bool autoJoinLobby = true;

    public static bool connected { get; private set; }

    /// <summary>
    /// The room the local player is in, or null.
    /// </summary>
    public static Room room { get; private set; }

    public static bool inRoom
    {
        get { return room != null; }
    }

    public static PhotonPlayer player
    {
        get { return localPlayer; }
    }

    public static string playerName
    {
        get { return localPlayer.NickName; }
        set { localPlayer.NickName = value; }
    }

    /// <summary>
    /// The players in the room: the local player alone, or none outside a room.
    /// </summary>
    public static PhotonPlayer[] playerList
    {
        get { return inRoom ? new PhotonPlayer[] { localPlayer } : new PhotonPlayer[0]; }
    }

    /// <summary>
    /// True in a room, which the local player always created.
    /// </summary>
    public static bool isMasterClient
    {
        get { return inRoom; }
    }

    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (connected)
        {
            Debug.LogWarning("ConnectUsingSettings: already connected.");
            return false;
        }
        connected = true;
        ArriveOnMaster();
        return true;
    }

    public static bool JoinLobby()
    {
        if (!connected || inRoom)
        {
            Debug.LogError("JoinLobby: only possible when connected and not in a room.");
            return false;
        }
        SendCallback("OnJoinedLobby");
        return true;
    }

    /// <summary>
    /// There is never a room to join, so OnPhotonRandomJoinFailed runs with { code, message }.
    /// </summary>
    public static bool JoinRandomRoom()
    {
        if (!connected || inRoom)
        {
            Debug.LogError("JoinRandomRoom: only possible when connected and not in a room.");
            return false;
        }
        SendCallback("OnPhotonRandomJoinFailed", new object[] { NoRandomMatchFound, "No match found" });
        return true;
    }

    /// <summary>
    /// Makes the room (a null name gets a unique one) and joins it as its master: OnCreatedRoom, then
    /// OnJoinedRoom.
    /// </summary>
    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (!connected || inRoom)
        {
            Debug.LogError("CreateRoom: only possible when connected and not in a room.");
            return false;
        }
        room = new Room(roomName ?? Guid.NewGuid().ToString(), roomOptions);
        localPlayer.ID = 1;
        SendCallback("OnCreatedRoom");
        SendCallback("OnJoinedRoom");
        return true;
    }

    /// <summary>
    /// Leaves the room: the objects instantiated in it are destroyed and its buffered RPCs dropped,
    /// OnLeftRoom runs, and the client is back on the master server.
    /// </summary>
    public static bool LeaveRoom(bool becomeInactive = true)
    {
        if (!inRoom)
        {
            Debug.LogWarning("LeaveRoom: not in a room.");
            return false;
        }
        Room left = room;
        room = null;
        localPlayer.ID = -1;
        foreach (GameObject go in left.instantiated)
        {
            if (go != null)
            {
                Object.Destroy(go);
            }
        }
        SendCallback("OnLeftRoom");
        ArriveOnMaster();
        return true;
    }

    /// <summary>
    /// Drops the buffered RPCs that this player sent in the room.
    /// </summary>
    public static void RemoveRPCs(PhotonPlayer targetPlayer)
    {
        if (!inRoom || targetPlayer == null)
        {
            return;
        }
        room.bufferedRpcs.RemoveAll(rpc => rpc.sender == targetPlayer);
    }

    public static void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }

    /// <summary>
    /// Clones Resources/prefabName, owned by the local player. Only inside a room.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data = null)
    {
        if (!inRoom)
        {
            Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Client should be in a room.");
            return null;
        }
        return NetworkInstantiate(prefabName, position, rotation, localPlayer.ID);
    }

    /// <summary>
    /// Clones Resources/prefabName as a scene object (owner 0, controlled by the master). Only the
    /// master client may.
    /// </summary>
    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
    {
        if (!isMasterClient)
        {
            Debug.LogError("Failed to InstantiateSceneObject prefab: " + prefabName + ". Client is not the master client.");
            return null;
        }
        return NetworkInstantiate(prefabName, position, rotation, 0);
    }

    /// <summary>
    /// Destroys the object and drops the buffered RPCs of its views.
    /// </summary>
    public static void Destroy(GameObject targetGo)
    {
        if (targetGo == null)
        {
            return;
        }
        if (inRoom)
        {
            HashSet<int> ids = new HashSet<int>();
            foreach (PhotonView view in targetGo.GetComponentsInChildren<PhotonView>(true))
            {
                ids.Add(view.viewID);
            }
            room.bufferedRpcs.RemoveAll(rpc => ids.Contains(rpc.viewID));
            room.instantiated.Remove(targetGo);
        }
        Object.Destroy(targetGo);
    }

    /// <summary>
    /// Not part of PUN: forgets the connection, the room and the local player's state, for a fresh
    /// start in tests (EngineLoop.Reset does not reach this static state).
    /// </summary>
    public static void Reset()
    {
        connected = false;
        room = null;
        autoJoinLobby = true;
        automaticallySyncScene = false;
        lastViewSubId = 0;
        localPlayer.ID = -1;
        localPlayer.NickName = string.Empty;
        localPlayer.CustomProperties.Clear();
    }

    private static void ArriveOnMaster()
    {
        if (autoJoinLobby)
        {
            JoinLobby();
        }
        else
        {
            SendCallback("OnConnectedToMaster");
        }
    }

    private static GameObject NetworkInstantiate(string prefabName, Vector3 position, Quaternion rotation, int ownerId)
    {
        GameObject prefab = Resources.Load<GameObject>(prefabName);
        if (prefab == null)
        {
            Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". It is not in Resources.");
            return null;
        }

        // The IDs are put on the prefab's views before cloning, so the clone's components already
        // see them (and isMine) in Awake; the prefab gets its own values back afterwards.
        PhotonView[] prefabViews = prefab.GetComponentsInChildren<PhotonView>(true);
        int[] ids = new int[prefabViews.Length];
        int[] keptIds = new int[prefabViews.Length];
        int[] keptOwners = new int[prefabViews.Length];
        for (int i = 0; i < prefabViews.Length; i++)
        {
            ids[i] = AllocateViewId(ownerId);
            keptIds[i] = prefabViews[i].viewID;
            keptOwners[i] = prefabViews[i].ownerId;
            prefabViews[i].SetPrefabIds(ids[i], ownerId);
        }
        GameObject go;
        try
        {
            go = Object.Instantiate(prefab, position, rotation);
        }
        finally
        {
            for (int i = 0; i < prefabViews.Length; i++)
            {
                prefabViews[i].SetPrefabIds(keptIds[i], keptOwners[i]);
            }
        }

        PhotonView[] views = go.GetComponentsInChildren<PhotonView>(true);
        for (int i = 0; i < views.Length && i < ids.Length; i++)
        {
            views[i].ownerId = ownerId;
            views[i].viewID = ids[i];
        }
        room.instantiated.Add(go);

        PhotonMessageInfo info = new PhotonMessageInfo(localPlayer, views.Length > 0 ? views[0] : null);
        go.BroadcastMessage("OnPhotonInstantiate", info, SendMessageOptions.DontRequireReceiver);
        return go;
    }

    private static int AllocateViewId(int ownerId)
    {
        for (int n = 0; n < MaxViewIds - 1; n++)
        {
            lastViewSubId = lastViewSubId % (MaxViewIds - 1) + 1;
            int id = ownerId * MaxViewIds + lastViewSubId;
            if (PhotonView.Find(id) == null)
            {
                return id;
            }
        }
        throw new InvalidOperationException("No free view ID left for owner " + ownerId + ".");
    }

    /// <summary>
    /// Merges changes into target (a null value removes its key) and returns a copy of the changes;
    /// returns null and changes nothing when expectedValues, given, differ from target's.
    /// </summary>
    internal static Hashtable MergeProperties(Hashtable target, Hashtable changes, Hashtable expectedValues)
    {
        if (changes == null)
        {
            return null;
        }
        if (expectedValues != null)
        {
            foreach (KeyValuePair<object, object> expected in expectedValues)
            {
                if (!Equals(target[expected.Key], expected.Value))
                {
                    return null;
                }
            }
        }
        Hashtable copy = new Hashtable(changes);
        foreach (KeyValuePair<object, object> change in copy)
        {
            if (change.Value == null)
            {
                target.Remove(change.Key);
            }
            else
            {
                target[change.Key] = change.Value;
            }
        }
        return copy;
    }

    /// <summary>
    /// As PUN sends its callbacks: a SendMessage (with the one argument, if any) to each active
    /// GameObject that has a MonoBehaviour, so every method of that name runs; an exception in one
    /// is logged and the others still run.
    /// </summary>
    internal static void SendCallback(string methodName, object arg = null)
    {
        List<GameObject> targets = new List<GameObject>();
        HashSet<GameObject> seen = new HashSet<GameObject>();
        foreach (MonoBehaviour component in Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (seen.Add(component.gameObject))
            {
                targets.Add(component.gameObject);
            }
        }
        foreach (GameObject go in targets)
        {
            if (go != null)
            {
                go.SendMessage(methodName, arg, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
