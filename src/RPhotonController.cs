/*
 * Runs the Photon multiplayer flow as one persistent object. It connects with a fixed version,
 * enters the lobby, then joins a random room or creates a six-player one, and the master client
 * loads the match scene for everyone. It also wraps the word-finding state and player health as
 * Photon custom properties on the room and the local player, all written through one reused
 * hashtable. Most connection and room callbacks act only while the static _ismultiplayermode flag
 * is set and send the player back to Menu on failure. Player join, leave and property changes
 * refresh the GameManagers scoreboard when one exists.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using ExitGames.Client.Photon;
using System.Collections.Generic;
using UnityEngine.UI;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class RPhotonController : Photon.PunBehaviour 
{
    public static  bool sceneloaded;

    private const string photonVersion = "003";
    public static RPhotonController singleton = null;

    private RoomInfo[] roomlist;
    private bool _joined;
    private RoomOptions roomOptions;
	public static bool _ismultiplayermode;
	Hashtable propertiesToSet = new Hashtable();

	string findword=string.Empty;
	string localword=string.Empty;
	int[] localwordids,findableids;
	public static string playername;
	public static bool _isloaded;

    void Awake()
    {
        // A second instance removes only its own component and returns, so the first one stays the
        // single controller kept across scene loads.
        if (RPhotonController.singleton != null)
        {
            GameObject.DestroyImmediate(this);
            return;
        }
        // if set we return as the singleton already exists
        else
            RPhotonController.singleton = this;
        GameObject.DontDestroyOnLoad(this.gameObject);

        // SEE : http://doc.exitgames.com/photon-server/AutoSceneLevelSyncSupport
        PhotonNetwork.automaticallySyncScene = true;
        // The lobby is joined by hand in OnConnectedToMaster, and that path is what leads to
        // _joined being set.
        PhotonNetwork.autoJoinLobby = false;
    }

	void Start () {
	
	}

    public void Connect()
    {
        if (!PhotonNetwork.connected)
        {
            PhotonNetwork.ConnectUsingSettings(photonVersion);
        }
        else
        {
            // When already connected, the master callback is called directly so the player name is
            // applied and the lobby join still happens.
            this.OnConnectedToMaster();
        }
    }

    public override void OnConnectedToMaster()
    {
        base.OnConnectedToMaster();
		// The stored name defaults to "Player" and is mirrored in the static playername field.
		PhotonNetwork.playerName = PlayerPrefs.GetString("playerName","Player");
		playername=PhotonNetwork.playerName;
		PhotonNetwork.JoinLobby();
    }

    public override void OnJoinedLobby()
    {
        base.OnJoinedLobby();

		_joined = true;
	}



	public bool CheckForPlayersndJoin()
	{
		// Returns false until OnJoinedLobby has run. After that it only requests a random room and
		// returns true; the result arrives later in OnJoinedRoom or OnPhotonRandomJoinFailed.
		if (!_joined)
			return false;
		PhotonNetwork.JoinRandomRoom();
		return _joined;
	}
	/// <summary>
	/// Raises the photon random join failed event.
	/// </summary>
	/// <param name="codeAndMsg">Code and message.</param>
	public override void OnPhotonRandomJoinFailed(object[] codeAndMsg)
	{
		base.OnPhotonRandomJoinFailed(codeAndMsg);
		// No room was available, so this client creates an unnamed room for up to 6 players and
		// becomes its master client.
		roomOptions=new RoomOptions();
        roomOptions.MaxPlayers=6;
    	PhotonNetwork.CreateRoom(null,roomOptions, null);
	}

        
    public override void OnCreatedRoom()
    {
        base.OnCreatedRoom();
    }

    	/// <summary>
    	/// Room property "FindRoomKey". When the key is absent, the getter returns the last value
    	/// it read, or an empty string if it has never read one.
    	/// </summary>
    	public string FindableWord
	{
		get
		{
			object obj;
			if (PhotonNetwork.room.CustomProperties.TryGetValue("FindRoomKey", out obj))
			{
				findword=(string)obj;
			}
			return findword;
		}
		set
		{
			// propertiesToSet is a shared buffer. Clearing it first ensures only this one key is sent.
			// There are no expected values, so the write is not conditional.
			propertiesToSet.Clear ();
			propertiesToSet.Add ("FindRoomKey", value);
			PhotonNetwork.room.SetCustomProperties (propertiesToSet,null,false);
		}
	}
	/// <summary>
	/// Room property "FindRoomKeyID", read with a direct cast of the stored value.
	/// </summary>
	public int[] FindableWordID
	{
		get
		{
			findableids=(int[])PhotonNetwork.room.CustomProperties["FindRoomKeyID"];
			return findableids;
		}
		set
		{
			propertiesToSet.Clear ();
			propertiesToSet.Add ("FindRoomKeyID", value);
			PhotonNetwork.room.SetCustomProperties (propertiesToSet,null,false);
		}
	}
	/// <summary>
	/// Local player property "FindableLocalKey", with the same fallback as FindableWord.
	/// </summary>
	public string LocalWordString
	{
		get
		{
			object obj;
			if (PhotonNetwork.player.CustomProperties.TryGetValue("FindableLocalKey", out obj))
			{
				localword=(string)obj;
			}
			return localword;
		}
		set
		{
			propertiesToSet.Clear ();
			propertiesToSet.Add ("FindableLocalKey", value);
			PhotonNetwork.player.SetCustomProperties (propertiesToSet,null,false);
		}
	}
    public int PlayerHealth
    {
        get
        {
            // -1 marks a player whose health property has never been set.
            int health = -1;
            object obj;
            if (PhotonNetwork.player.CustomProperties.TryGetValue("DoubleHSharkHealth", out obj))
            {
                health = (int)obj;
            }
            return health;
        }
        set
        {
            propertiesToSet.Clear();
            propertiesToSet.Add("DoubleHSharkHealth", value);
            PhotonNetwork.player.SetCustomProperties(propertiesToSet, null, false);
        }
    }
	public int[] LocalWordID
	{
		get { 
			localwordids=(int[])PhotonNetwork.player.CustomProperties["FindableLocalKeyID"];
			return localwordids; 
		}
		set { 
			propertiesToSet.Clear ();
			propertiesToSet.Add ("FindableLocalKeyID", value);
			PhotonNetwork.player.SetCustomProperties (propertiesToSet,null,false);
		}
	}

	public void ClearFindableWord(){
		// An asterisk paired with a one-element ID array holding 0 is the cleared state for the
		// room word.
		FindableWord="*";
		FindableWordID=new int[1]{0};
	}
	public void ClearLocalString(){
		LocalWordString="*";
		LocalWordID=new int[1]{0};
	}
	[PunRPC]
	public void ResetLocalStringData(){
		// Builds one asterisk per letter of the room word and a zeroed ID array of the same
		// length, so a 5-letter word gives "*****" and five zeros. Because it writes to
		// PhotonNetwork.player, it resets the properties of whichever client runs the RPC.
		string localwordstring=string.Empty;
		for(int i=0;i<FindableWord.Length;i++){
			localwordstring+="*";
		}
		LocalWordString=localwordstring;
		LocalWordID=new int[localwordstring.Length];
	}
    public void DisconnetRoom()
    {
        if (_ismultiplayermode)
        {
            // The local player's buffered RPCs are removed before the room is left.
            PhotonNetwork.RemoveRPCs(PhotonNetwork.player);
			PhotonNetwork.LeaveRoom(true);
        }
    }
	public override void OnLeftRoom ()
	{
		if (_ismultiplayermode) {
			base.OnLeftRoom ();
			// Clears the local copy of this player's properties before the next scene loads.
			PhotonNetwork.player.CustomProperties.Clear ();		
			// The upgrade flag picks the next scene, and it is reset in both branches so it does
			// not carry over into a later exit.
			if(LifeEndPopup.UpgradeClicked){
				PhotonNetwork.LoadLevel("SharkUpgrade");
				LifeEndPopup.UpgradeClicked=false;
			}
			else{
				LifeEndPopup.UpgradeClicked=false;
				Menu.ratePopUpPlacement = RatePopUpPlacement.Gameplay;	
				PhotonNetwork.LoadLevel("Menu");
			}
			
		}
	}

    public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {
        base.OnPhotonPlayerConnected(newPlayer);

        /// We will reset the local sub strings only if we are a master client.
        if (PhotonNetwork.isMasterClient)
        {
            // Only the master sends this reset, and only to the newcomer, so the new client resets
            // its own letter state to match the current room word.
            photonView.RPC("ResetLocalStringData",newPlayer );
        }
        if (GameManagers.Instance)
        {
            GameManagers.Instance.playersconnected.text = "Players connected : " + PhotonNetwork.playerList.Length.ToString();
            GameManagers.Instance.UpdateMultiplayerScoreBoard();
        }
    }
    public override void OnPhotonCustomRoomPropertiesChanged(Hashtable propertiesThatChanged)
    {
        base.OnPhotonCustomRoomPropertiesChanged(propertiesThatChanged);
        if (GameManagers.Instance)
        {
            GameManagers.Instance.UpdateMultiplayerScoreBoard();
        }
    }
	/// <summary>
	/// Raises the photon player disconnected event.
	/// </summary>
	/// <param name="otherPlayer">Other player.</param>
	public override void OnPhotonPlayerDisconnected (PhotonPlayer otherPlayer)
	{
		base.OnPhotonPlayerDisconnected (otherPlayer);
		// The leaving player's collected letters and IDs go to MultiplayerTask before the player
		// count and scoreboard are refreshed.
		string collectedLetters=(string)otherPlayer.CustomProperties["FindableLocalKey"];
		int[] letterIds=(int[])otherPlayer.CustomProperties["FindableLocalKeyID"];
		MultiplayerTask.singleton.ResetExitedPlayerCharacter(collectedLetters,letterIds,otherPlayer);
        if (GameManagers.Instance)
        {
            GameManagers.Instance.playersconnected.text = "Players connected : " + PhotonNetwork.playerList.Length.ToString();
        }
        if (GameManagers.Instance)
        {
            GameManagers.Instance.UpdateMultiplayerScoreBoard();
        }
    }

	/// <summary>
	/// Raises the photon max cccu reached event.
	/// </summary>
	public override void OnPhotonMaxCccuReached ()
	{
		// Runs when the server reports that its concurrent-user limit is reached; it returns to
		// Menu with a "Server busy" toast.
		if (_ismultiplayermode) {
			PhotonNetwork.LoadLevel ("Menu");
			if(PluginManager.Instance)
				PluginManager.Instance.GameRelatedToast("Server busy");
			base.OnPhotonMaxCccuReached ();
		}
	}

	/// <summary>
	/// Raises the disconnected from photon event.
	/// </summary>
	public override void OnDisconnectedFromPhoton ()
	{
		if (_ismultiplayermode) {
			base.OnDisconnectedFromPhoton ();
			PhotonNetwork.LoadLevel ("Menu");
			if(PluginManager.Instance)
				PluginManager.Instance.GameRelatedToast("Disconnected");
		}
	}

	/// <summary>
	/// Raises the joined room event.
	/// </summary>
	public override void OnJoinedRoom ()
	{
		base.OnJoinedRoom ();
		// Cleared on every room join; CheckLoadSuccess checks it again after its wait.
		_isloaded = false;
		
		// With automaticallySyncScene on, the other clients follow the level the master loads. A
		// newworldneed of 1 selects MultiplayerSet; any other value selects MultiplayerSet_Ice.
		if(PhotonNetwork.isMasterClient)
		{
             int newworld=ServerDataHandler.Instance.BaseData.newworldneed;
            Debug.Log(ServerDataHandler.Instance.BaseData.newworldneed+"-----------------Generated Scene-------------:"+newworld);
            if(newworld==1)
            {
                PhotonNetwork.LoadLevel("MultiplayerSet");
            }
            else
            {
                PhotonNetwork.LoadLevel("MultiplayerSet_Ice");
            }
        }
	}

	/// <summary>
	/// Waits ten one-second steps, about 10 seconds. If _isloaded is still false, it leaves the
	/// room and loads Menu directly through SceneManager.
	/// </summary>
	IEnumerator CheckLoadSuccess()
	{
		if (_ismultiplayermode) {
			for (int i = 0; i < 10; i++) {
				yield return new WaitForSeconds (1f);
			}
			if (!_isloaded) {
				PhotonNetwork.LeaveRoom (true);
				SceneManager.LoadScene ("Menu");
			}

		}

	}
	/// <summary>
	/// Raises the photon create room failed event.
	/// </summary>
	/// <param name="codeAndMsg">Code and message.</param>
	public override void OnPhotonCreateRoomFailed (object[] codeAndMsg)
	{
		if (_ismultiplayermode) {
			base.OnPhotonCreateRoomFailed (codeAndMsg);
            if (PluginManager.Instance)
				PluginManager.Instance.GameRelatedToast("Failed Creating room..Try again");
			PhotonNetwork.LoadLevel ("Menu");
		}
	}
	/// <summary>
	/// Raises the connection fail event.
	/// </summary>
	/// <param name="cause">Cause.</param>
	public override void OnConnectionFail (DisconnectCause cause)
	{
		if (_ismultiplayermode) {
			base.OnConnectionFail (cause);
			PhotonNetwork.LoadLevel ("Menu");
		}
	}
	
	/// <summary>
	/// Raises the photon player activity changed event.
	/// </summary>
	/// <param name="otherPlayer">Other player.</param>
	public override void OnPhotonPlayerActivityChanged (PhotonPlayer otherPlayer)
	{
		base.OnPhotonPlayerActivityChanged (otherPlayer);
        if(GameManagers.Instance)
            GameManagers.Instance.UpdateMultiplayerScoreBoard();

    }
	
	
	/// <summary>
	/// Raises the photon player properties changed event.
	/// </summary>
	/// <param name="playerAndUpdatedProps">Player and updated props.</param>
	public override void OnPhotonPlayerPropertiesChanged (object[] playerAndUpdatedProps)
	{
		base.OnPhotonPlayerPropertiesChanged (playerAndUpdatedProps);
        if (GameManagers.Instance)
            GameManagers.Instance.UpdateMultiplayerScoreBoard();

    }

    public void CheckSceneLoadTimeOut()
    {
        // Started by name so that StopCheckScene can cancel it with StopCoroutine using the same
        // name.
        StartCoroutine("CheckSceneTimeOut");
    }
    public void StopCheckScene()
    {
        StopCoroutine("CheckSceneTimeOut");
    }
    IEnumerator CheckSceneTimeOut()
    {
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(1);
        }
        // After about 10 seconds, if sceneloaded is still false, the player is sent to Menu with a
        // failure toast.
        if (!sceneloaded)
        {
            StopCoroutine("CheckSceneTimeOut");
            if (PluginManager.Instance)
                PluginManager.Instance.GameRelatedToast("Connection Failed.. Please Try Again");
            SceneManager.LoadScene("Menu");
        }
    }
}
