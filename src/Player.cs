/*
 * Drives one shark in a swimming game: a drag direction from the on-screen control turns the
 * shark, and each physics step moves its rigidbody part of the way toward a target point
 * (finalpos) at a rate set by a speed factor. FixedUpdate also runs the boost meter, the jump out
 * of the water at the water line, eased global gravity, and events raised when the shark crosses
 * sea level. In Photon multiplayer the owning client streams position and rotation, and other
 * clients' copies ease toward the streamed values. Buffered RPCs set up each shark, track health,
 * handle death by biting or swallowing, and respawn. A shared word hunt keeps collected letters in
 * RPhotonController's LocalWordString and LocalWordID, and a dying shark hands them to its killer.
 * Awake caches visual state first, then Start wires the camera, map pointer and input, and for the
 * owner sends init data and has the master client create the first word.
 */
using UnityEngine;
using Photon;
using System.Collections.Generic;
using UnityEngine.UI;

public class Player : Photon.PunBehaviour
{
    /// <summary>
    /// Raised from FixedUpdate when the shark crosses the water line: on surfacing with moveDir.y
    /// as the range, and on falling back with -2.
    /// </summary>
    public delegate void OnEnterSeaLevel(Vector3 position, float range);
    public static event OnEnterSeaLevel _EnteredSeaLevel;

    /// <summary>
    /// Set in Awake: always in single player, but in multiplayer only by the copy the local client
    /// owns, so it points at the local shark.
    /// </summary>
    public static Player Instance = null;

    /// <summary>
    /// Static, so the last Start to run overwrites it with the local selection's 1-based type;
    /// FixedUpdate gives types 9 and 10 longer side rays.
    /// </summary>
    public static int shark_Value;

    public float sharkMaximumSpeed;
    public bool sharkEatingState;
    public bool sharkDamageState;

    public Animator sharkAnimationController;
    public ParticleSystem bloodEffectShark;

    public Vector3 fishRaycastDir;
    public int fishRaycastLength;

    /// <summary>
    /// Rate factor for the MovePosition lerp in FixedUpdate: 2 when cruising, 5.5 on boost, 0.5
    /// while eating or damaged, 0 when frozen. After a boost it decays back to 2.
    /// </summary>
    private float sharkSpeedAdjustment = 2f;

    private CapsuleCollider MyCollider;

    /// <summary>
    /// True while the shark is in the water; cleared when it launches and set again once it drops
    /// back below the water line.
    /// </summary>
    private bool sharkReadyToJump = true;
    private bool sharkTriggeredTopWater;
    private bool sharkUnderBoostSpeed;

    public bool stopTheSharkNow;
    public bool sharkTouchedFloating;

    private bool sharkDirectionUP;

    /// <summary>
    /// World y of the water surface. The surface clamp, the jump trigger and the sea-level events
    /// all test against it, and the camera receives it.
    /// </summary>
    private int _waterLevel = 20;

    /// <summary>
    /// Armed once the shark is more than 5 units below the surface, and fired once when it rises
    /// above it. With water at 20, the shark must go below 15 before another surfacing event.
    /// </summary>
    private bool _topgrip;

	/// <summary>
	/// Armed once the shark is more than 2 units above the surface, and fired once (with the splash
	/// sound) when it drops below it.
	/// </summary>
	private bool _bottomtrig;
	
	/// <summary>
	/// Position from the previous physics step, used to derive Shark_Velocity.
	/// </summary>
	private Vector3 previous;
    public float Shark_Velocity;

    public GameObject sharkForRotation;
    public GameObject sharkCamTarget;
    public float movingAdjustment;

    /// <summary>
    /// Last position counted into distancetravelled.
    /// </summary>
    private Vector3 prevpospoint;
    public float distancetravelled = 0;
    public int jumpcount = 0;

    private Vector3 movementDir = Vector3.zero;

	/// <summary>
	/// Target that global Physics.gravity eases toward: -150 on y at launch, and back to zero once
	/// the shark is under water again.
	/// </summary>
	private Vector3 GravityLerp = Vector3.zero;

    /// <summary>
    /// Boost charge, from 0 to 2. It drains at 1.5 per second while boosting and refills at 0.2 per
    /// second; the bar shows half of it, so a full charge reads as fill 1.0.
    /// </summary>
    private float boosttimer = 2f;
    public bool BOOST_PRESSED;
    public bool _underboost;

    public ParticleSystem boostBubbles;
    public ParticleSystem boostLines;
    public ParticleSystem electricShock;

    public SkinnedMeshRenderer mySkinColor;

    [HideInInspector]
    private GameManagers _GameManager;
    [HideInInspector]
    public CameraFollowTarget camFollow;
    private Rigidbody rb;

    private bool youCanBoostPlayer = true;

    /// <summary>
    /// Speed bought for the selected shark. Move adds it to sharkMaximumSpeed, and only the owner's
    /// copy reads it in Awake.
    /// </summary>
    private float purchasedSpeed;

    public AudioClip sharkJumpSound;
    public AudioClip sharkFallSound;

    public static bool iAmInHelpGame;

    private Color initcolor;
    public Color Shark_Redcolor;
    public Color Shark_GreenColor;

    public GameObject mouthTriggerCollider;
    public Vector3 mouthTriggerPos_Reset;
    public Vector3 mouthTriggerRot_Reset;

    /// <summary>
    /// Scale at Awake. RpcRespawn restores it because swallowing shrinks the shark to zero.
    /// </summary>
    public Vector3 mySharkSize;

    /// <summary>
    /// Where the shark died; RpcRespawn puts it back here.
    /// </summary>
    private Vector3 mpspawnpoint;
    /// <summary>
    /// 1-based shark type. setPlayerDefaultHealth maps it to starting health, and GetSharkVal
    /// reports it.
    /// </summary>
    private int mpsharkval;

    public float xAngle;
    private PlayerProps pp;
    private GameObject mapPointer;
    public TextMesh playerNameTxt;

    public Transform HealthScale;

    public List<UnityEngine.UI.Image> healthImages;
    private string myletters;
    /// <summary>
    /// Letter ids that run in parallel with myletters; both are staged by ClearAndSendMyLetters and
    /// sent to the killer.
    /// </summary>
    private int[] myids;

    /// <summary>
    /// Set through AssignEatedShark from a swallowed shark's RpcDeadAnim; OnDisable unparents it.
    /// </summary>
    private GameObject eatedshark;
    private string killername;
    /// <summary>
    /// Next slot in the GameManagers textAnim_1 pool of score popups.
    /// </summary>
    private int score_10_Num;

    public bool IsSharkAlive = true;

    public Vector2 moveDir;
    public Vector2 turnDir;

    public bool sharkFired;
    private bool sharkIsOnLand;

    private Vector3 fwd; 
    private Vector3 fwd1;
    private Vector3 fwd2;
    private float fishRaycast_SideLength;

    /// <summary>
    /// On the owner this holds the current transform, ready to stream. On other clients it holds
    /// the last received value, which FixedUpdate eases toward.
    /// </summary>
    [SerializeField]
    private Vector3 networkpos;
    [SerializeField]
    private Vector3 networkrot;

    public bool SharkInAir;
    private Quaternion targetRotation;

    /// <summary>
    /// Point the rigidbody is eased toward every step. Move sets it ahead of the shark, and
    /// StopOnSpot and startPlayer pin it to the current position.
    /// </summary>
    private Vector3 finalpos;

    private void Awake()
    {
        // mpsharkval is still its default 0 here, so setPlayerDefaultHealth matches no type; Start
        // sets the type and calls it again.
        if (!RPhotonController._ismultiplayermode)
            Instance = this;
        else if (photonView.isMine)
        {
            Instance = this;

            setPlayerDefaultHealth();
        }

        // Captured before any tween or parenting changes the scale.
        mySharkSize = transform.localScale;

        // Base skin color that every color tween returns to.
        initcolor = mySkinColor.material.color;

        // Rest pose of the mouth trigger, restored by resetMouthTrigger after eating animations
        // move it.
        mouthTriggerPos_Reset = mouthTriggerCollider.transform.localPosition;
        mouthTriggerRot_Reset = mouthTriggerCollider.transform.localEulerAngles;

        if (HealthScale && HealthScale.parent) {
        }

        // Remote copies stop here; speed, collider and effect setup matter only to the owner.
        if ((photonView) && !photonView.isMine)
            return;

        purchasedSpeed = SharkSelection.SelectedShark.FinalSharkSpeed;

        // The capsule collider stays off while swimming. FixedUpdate turns it on only for a jump
        // out of the water and off again on re-entry.
        MyCollider = GetComponent<CapsuleCollider>();
        if (MyCollider.enabled)
            MyCollider.enabled = false;

        showHideBloodEffect(false);

        boostBubbleEff_Hide();
    }

    /// <summary>
    /// Mask of the local word progress, '*' for each letter not yet found.
    /// </summary>
    private string collectedletters="*";
    private string findableword=string.Empty;
    /// <summary>
    /// Factor on Time.deltaTime for easing remote copies toward streamed values.
    /// </summary>
    private int lerp_multiplier=12;

    /// <summary>
    /// Fills one slot of the local word when both the letter and its network id match, then pays 10
    /// gold and schedules a completion check. Returns false and changes nothing when no slot
    /// matches.
    /// </summary>
    public bool AddFindLetter(char ch,int id)
    {
        collectedletters = RPhotonController.singleton.LocalWordString;
        findableword = RPhotonController.singleton.FindableWord;

        // A length mismatch means a new word or the initial "*": rebuild the mask to match, e.g. a
        // 5-letter word gives "*****", with a fresh zeroed id array.
        if (collectedletters.Length != findableword.Length)
        {
        collectedletters = string.Empty;
            for (int i=0;i<findableword.Length;i++)
            collectedletters += "*";
            
            RPhotonController.singleton.LocalWordString = collectedletters;
            RPhotonController.singleton.LocalWordID=new int[collectedletters.Length];
        }

        // This is the controller's own array, so writes through idarr change it at once; it is
        // also assigned back below.
        int[] idarr =RPhotonController.singleton.LocalWordID;

        char[] localChars= collectedletters.ToCharArray ();
        
        int[] findableidarr = RPhotonController.singleton.FindableWordID;
        int CharFoundIndex = -1;
        // Requiring the id as well as the char tells repeated letters apart. Each L in a word with
        // two Ls has its own id, and only the first slot matching both is filled.
        for (int i=0; i<findableword.Length; i++) {	
            if (ch == findableword [i] && id == findableidarr [i]) {
                localChars [i] = ch;
                idarr [i] = id;
                CharFoundIndex = i;
                break;
            }
        } 
        if (CharFoundIndex < 0)
            return false;

        // Rebuilds the string from the edited chars, because strings are immutable.
        collectedletters = string.Empty;
        foreach (var char_i in localChars) {
            collectedletters += char_i;
        }

        pp.AddMultiplayergold(10);
        GameDataHandler.Instance.AddGold(10);

        // Animates the on-screen gold from the old total to +10 over one second. tempCoinsMP is
        // raised only afterwards, so "from" reads the old value.
        iTween.ValueTo(gameObject, iTween.Hash("from", GameManagers.tempCoinsMP, "to", GameManagers.tempCoinsMP + 10, "time", 1f, "easetype", "Linear", "onUpdate", "UpdateSessionGold"));
        GameManagers.tempCoinsMP += 10;

        RPhotonController.singleton.LocalWordString = collectedletters;
        RPhotonController.singleton.LocalWordID = idarr;

        // Delayed so the gold animation runs before a finished word triggers the bonus.
        Invoke("CheckForComplete", 1f);

		return true;
    }

    [PunRPC]
    void GetOtherChars(string letters, int[] allids)
    {
        collectedletters = RPhotonController.singleton.LocalWordString;
        myids = RPhotonController.singleton.LocalWordID;


        char[] chars=collectedletters.ToCharArray();
        for (int i = 0; i < letters.Length; i++) {
            if (letters [i] != '*') {
                chars [i] = letters [i];
                myids [i] = allids [i];
            }
        }

        collectedletters = string.Empty;
        foreach (var char_i in chars) {
            collectedletters += char_i;
        }

        RPhotonController.singleton.LocalWordString = collectedletters;
        RPhotonController.singleton.LocalWordID = myids;

        // The scene cleanup runs after the completion check, which fires at 1 second.
        Invoke("CheckSceneLetters", 1.5f);
        Invoke("CheckForComplete", 1f);
    }

    /// <summary>
    /// For every id now held locally, hides the matching letter still in the scene, so letters
    /// gained from a kill can't be collected twice.
    /// </summary>
    void CheckSceneLetters()
    {
        int[] allids = RPhotonController.singleton.LocalWordID;
        for (int i = 0; i < allids.Length; i++) {
            if (MultiplayerTask.singleton.FindLetterInScene(allids [i])){
                MultiplayerTask.singleton.PhotonviewActiveState(false, allids [i]);
            }
        }
    }

    /// <summary>
    /// iTween onUpdate target: receives each interpolated value and shows it on the gold counter.
    /// </summary>
    void UpdateSessionGold(int totalValue)
    {
        _GameManager.goldcoins.text = "" + totalValue;
    }
    void UpdateMPbonusGold(int totalValue)
    {
        _GameManager.MPbonusCoinsTxt.text = "" + totalValue;
    }
    /// <summary>
    /// Runs on a delay after letters change. The word counts as complete only when the local string
    /// equals it and does not begin with the '*' mask.
    /// </summary>
    void CheckForComplete()
    {
        string word = RPhotonController.singleton.FindableWord;

        if (collectedletters == word && collectedletters[0] != '*') {
            // Only the master client removes the networked letter objects, so the removal happens
            // once.
            if (PhotonNetwork.isMasterClient)
                MultiplayerTask.singleton.DestroyNetworkLetters();

            pp.AddMultiplayergold(200);
            GameDataHandler.Instance.AddGold(200);

            iTween.ValueTo(gameObject, iTween.Hash("from", GameManagers.tempCoinsMP, "to", GameManagers.tempCoinsMP + 200, "time", 1f, "easetype", "Linear", "onUpdate", "UpdateSessionGold"));
            // A second tween counts the 200 bonus up from 0 on its own label.
            iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 200, "time", 1f, "easetype", "Linear", "onUpdate", "UpdateMPbonusGold"));
            GameManagers.tempCoinsMP += 200;

            _GameManager.ShowMultiplayerWordSucess(word, RPhotonController.playername, true);
            // Other clients show the winner through WordCompleteMessage and start their own reset.
            photonView .RPC ("WordCompleteMessage",PhotonTargets.Others,RPhotonController.playername,word);

            RPhotonController.singleton.ClearFindableWord ();
            RPhotonController.singleton.ClearLocalString ();
            // Waits two seconds so the success message can show before the next word's letters
            // appear.
            Invoke ("GenerateNewWord",2f);
        }
    }

    [PunRPC]
    void WordCompleteMessage(string cname,string word)
    {
        _GameManager.ShowMultiplayerWordSucess (word, cname,false);

        RPhotonController.singleton.ClearLocalString ();
        if (PhotonNetwork.isMasterClient)
            MultiplayerTask.singleton.DestroyNetworkLetters();

        Invoke ("GenerateNewWord",2f);
    }

    /// <summary>
    /// Word read on this client for the letter display, whether it was generated here or received.
    /// </summary>
    string word_SaveHear=string.Empty;
    private void GenerateNewWord()
    {
        // Only the master generates. The buffered SetCharacterMarks reaches every client,
        // including ones that join later; other clients read the word the controller already
        // holds.
        if (PhotonNetwork.isMasterClient) {
            string word = MultiplayerTask.singleton.GenerateWordAndLetters ();
            photonView.RPC ("SetCharacterMarks", PhotonTargets.AllBuffered, word);
            word_SaveHear = word;
        } else {
            word_SaveHear = RPhotonController.singleton.FindableWord;
        }

        // Words of zero or one letter leave the display unchanged.
        if (word_SaveHear.Length>1)
        {

            // Net effect: every letter image is hidden, then the first N are shown, with N the
            // word length. The inner pass repeats for each outer image with the same result.
            foreach (Image imgComp in _GameManager.LettersDisplay)
            {
                imgComp.gameObject.SetActive(false);

                for (int i = 0; i < RPhotonController.singleton.FindableWord.Length; i++)
                {
                    if (_GameManager && _GameManager.LettersDisplay [i].gameObject)
                    {
                        _GameManager.LettersDisplay [i].gameObject.SetActive(true);
                        // GetNumericValue minus one indexes the dull letter images, so a letter
                        // whose value is 1 uses element 0.
                        _GameManager.LettersDisplay [i].sprite = _GameManager.LetterImagesDullRefs [(_GameManager.GetNumericValue(word_SaveHear [i]) - 1)].sprite;
                    }
                }
            }
        }
    }

    public void resetMouthTrigger()
    {
        // Puts the mouth trigger back at the pose captured in Awake.
        mouthTriggerCollider.transform.localPosition = mouthTriggerPos_Reset;
        mouthTriggerCollider.transform.localEulerAngles = mouthTriggerRot_Reset;
    }

	public void playRelatedSound(AudioClip audioClip)
	{
		// Swaps the clip and restarts the source, so any sound already playing on it is cut off.
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = audioClip;
		audio.Play();
	}
    void UpdateWaterLevel()
    {
        camFollow.SetWaterLevel(_waterLevel);
    }

    [PunRPC]
	private void RpcSetInitData(int sharkVal,string props)
    {
        if (!photonView.isMine)
        {
			mpsharkval=sharkVal;
        }

        string[] propsArr=props.Split('*');
        pp = GetComponent<PlayerProps> ();
		for (int i =0; i<propsArr.Length; i++) {
			// Only the owner sends them: every client, late joiners too, runs this buffered RPC.
			if (photonView.isMine && !string.IsNullOrEmpty(propsArr[i]))
			photonView.RPC("ShowPlayerProps",PhotonTargets.AllBuffered,propsArr[i]);
		}
    }

    public override void OnMasterClientSwitched(PhotonPlayer newMasterClient)
    {
        base.OnMasterClientSwitched(newMasterClient);

        Invoke("CheckForGenWord", 4f);
    }

    /// <summary>
    /// If the letter container (child 1 of MultiplayerTask) is empty, a new word is generated. It
    /// then checks for a finished word, and closes the room once the current word has two letters
    /// or fewer.
    /// </summary>
    private void CheckForGenWord()
    {
        if (MultiplayerTask.singleton.transform.GetChild(1).childCount <= 0)
        {
            GenerateNewWord();
        }
        CheckForComplete();

        if (RPhotonController.singleton.FindableWord.Length <= 2)
        {
            PhotonNetwork.room.IsOpen = false;
        }
    }

    #region Eatting and Damaging
    [PunRPC]
    public void PlayEatAnim()
    {
        // These RPCs only forward to the swallow controller on the mouth trigger, so every client
        // plays the same setup animation.
        mouthTriggerCollider.GetComponent<sharkSwallowController>().PlayEatSetupAnim();
    }
    [PunRPC]
    public void PlayAttackAnim()
    {
        mouthTriggerCollider.GetComponent<sharkSwallowController>().PlayAttackSetupAnim();
    }
    [PunRPC]
    public void PlayEatingAttackAnim()
    {
        mouthTriggerCollider.GetComponent<sharkSwallowController>().PlayEatingAttackSetupAnim();
    }

    public void ActivateShieldOnNetwork()
    {
        // Turning the shield on means disabling the mouth-area triggers on every client, so the
        // shark can't bite or be bitten.
        photonView.RPC("DisableCollisionTrigger", PhotonTargets.All);
    }

    public void DeActivateShieldOnNetwork()
    {
        photonView.RPC("EnableCollisionTrigger", PhotonTargets.All);
    }

    public void UpdateHealthColor()
    {
		// Reads the local controller's health; UpdatePlayerHealthUI applies the owner's value
		// right after calling it.
		if (RPhotonController.singleton.PlayerHealth <= 30) {
			HealthScale.transform.GetChild (0).transform.GetComponent<SpriteRenderer> ().color = Color.red;
		} else {
			HealthScale.transform.GetChild (0).transform.GetComponent<SpriteRenderer> ().color = Color.green;
		}
    }

	[PunRPC]
	public void RpcAddHealth(int health)
	{
        // Raises the local controller's health, capped at 100: 90 + 25 gives 100.
        RPhotonController.singleton.PlayerHealth += health;
        if (RPhotonController.singleton.PlayerHealth > 100) {
            RPhotonController.singleton.PlayerHealth = 100;
        }
	}

	[PunRPC]
	public void RpcBiteBySmallShark(float dechealth,int vid)
    {
        RPhotonController.singleton.PlayerHealth -= (int)dechealth;

        StopOnSpot();

        if (RPhotonController.singleton.PlayerHealth <= 0)
        {
            mpspawnpoint = transform.position;
            IsSharkAlive = false;
            removeAllAnims();
            stopTheSharkNow = true;
            DisableCollisionTrigger();
            if (mapPointer)
            {
                mapPointer.gameObject.SetActive(false);
            }
            DeadAnim();
            PhotonView vi = PhotonView.Find(vid);
            // An attacker that has left the room has no view any more; this shark dies all the same.
            if (vi == null || vi.gameObject)
            {
                // Killer name is the attacker owner's nickname, or empty when the attacker is
                // gone.
                killername = vi ? vi.photonView.owner.NickName : string.Empty;
                if (photonView.isMine)
                {
                    // Stages the letters and blanks local progress before they are handed to the
                    // killer.
                    ClearAndSendMyLetters();
                    if (vi)
                        photonView.RPC("GetOtherChars", vi.photonView.owner, myletters, myids);
                    // Other clients show the death without repeating the owner-only letter and
                    // popup steps.
                    photonView.RPC("RpcBiteSharkDead", PhotonTargets.Others);
                    _GameManager.UpdateCollectedLetters();
                    // Delay lets the death animation play before the life-end popup opens.
                    Invoke("SaveMeCall", 2f);
                }
            }
        }
    }

    [PunRPC]
    void RpcBiteSharkDead()
    {
        IsSharkAlive = false;
        DisableCollisionTrigger();

        DeadAnim();
    }

    /// <summary>
    /// Any player-property change refreshes this shark's health bar.
    /// </summary>
    public override void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps)
    {


        base.OnPhotonPlayerPropertiesChanged(playerAndUpdatedProps);

        UpdatePlayerHealthUI();

    }


    /// <summary>
    /// Finds this view's owner in the player list and scales the bar's x to health/100, so 45 gives
    /// 0.45. Negative health leaves the scale as it was. The bar is red at 30 or below and green
    /// above.
    /// </summary>
    public void UpdatePlayerHealthUI()
    {
        if (!HealthScale)
            return;
        Vector3 _healthScale;
        int _playerHealth;

        foreach (PhotonPlayer _player in PhotonNetwork.playerList)
        {
            if (photonView.owner == _player)
            {
                _healthScale = HealthScale.localScale;

                // Health comes from the owner's custom property, so every client shows the same
                // value.
                _playerHealth = (int)_player.CustomProperties["DoubleHSharkHealth"];

                if (_playerHealth >= 0)
                {
                    _healthScale.x = (float)_playerHealth / 100;

                }

                HealthScale.localScale = _healthScale;
                UpdateHealthColor();


                if (_playerHealth <= 30)
                {
                    HealthScale.transform.GetChild(0).transform.GetComponent<SpriteRenderer>().color = Color.red;
                }
                else
                {
                    HealthScale.transform.GetChild(0).transform.GetComponent<SpriteRenderer>().color = Color.green;
                }
            }
        }
    }

    [PunRPC]
    public void RpcDeadAnim(int vid)
    {
        mpspawnpoint = transform.position;
        IsSharkAlive = false;
        removeAllAnims();
        stopTheSharkNow = true;
        DisableCollisionTrigger();
        if (mapPointer)
        {
            mapPointer.gameObject.SetActive(false);
        }
        PhotonView vi = PhotonView.Find(vid);
        // An eater that has left the room has no view any more; this shark ends as if eaten.
        if (vi == null)
        {
            killername = string.Empty;
            Invoke("eatingDone", 2f);
        }
        else if (vi.gameObject)
        {
            killername = vi.photonView.owner.NickName;

            // Parenting makes the victim follow the eater's mouth while the swallow plays.
            transform.SetParent(vi.GetComponent<Player>().mouthTriggerCollider.transform);
            StopOnSpot();
            if (transform.parent)
            {
                // The eater keeps the object this shark now hangs under, and its OnDisable
                // unparents that object.
                vi.GetComponent<Player>().AssignEatedShark(transform.parent.gameObject);
            }
            transform.localPosition = vi.GetComponent<Player>().mouthTriggerCollider.transform.GetChild(0).localPosition;
            // Scales to zero in local space over 0.15 s after a 2 s delay, then calls eatingDone
            // on this object.
            iTween.ScaleTo(gameObject, iTween.Hash(
                            "x", 0, "y", 0, "z", 0, "islocal", true, "easetype", iTween.EaseType.linear,
                            "time", .15f,
                            "delay", 2,
                            "OnComplete", "eatingDone", "onCompleteTarget", gameObject));

            // Only the owner holds the real progress, so only it passes its letters to the eater's
            // owner.
            if (photonView.isMine)
            {	
                ClearAndSendMyLetters ();
                photonView.RPC("GetOtherChars", vi.photonView.owner,myletters,myids );
            }
        }
    }

    public void AssignEatedShark(GameObject shark)
    {
        eatedshark = shark;
    }

    /// <summary>
    /// Only stages the data: it copies the current letters and ids into myletters and myids, then
    /// resets the local string to an all-'*' mask of the same length. Callers send the RPC.
    /// </summary>
    public void ClearAndSendMyLetters()
    {
        collectedletters =  RPhotonController.singleton.LocalWordString;
        myids = RPhotonController.singleton.LocalWordID;
        myletters = collectedletters;
        collectedletters = string.Empty;
        for (int i = 0; i < myletters.Length; i++)
            collectedletters+='*';
        
        RPhotonController.singleton.LocalWordString = collectedletters;
    }

    public void AddScore(int no)
    {
        // Adds to the Photon player's score, then mirrors it to the score label and scoreboard.
        PhotonNetwork.player.AddScore(no);
        _GameManager.scoretext.text = PhotonNetwork.player.GetScore().ToString();
        _GameManager.UpdateMultiplayerScoreBoard();
    }

    private void SaveMeCall()
    {
        // Recording the page in lastOpenedPopup lets the game manager track it among open popups.
        _GameManager.lastOpenedPopup.Add(_GameManager.LifeEndPage);
        _GameManager.LifeEndPage.SetActive(true);
        if (LifeEndPopup.instance)
        {
            LifeEndPopup.instance.killername.text = LanguageHandler.GetCurrentLanguageText("Killed by") + " : " + killername;
        }
    }

    [PunRPC]
    public void EnableCollisionTrigger()
    {
        // Walks every child of the mouth trigger's parent, the trigger itself included, and turns
        // on any BoxCollider2D found; children without one are skipped.
        for (int i = 0; i < mouthTriggerCollider.transform.parent.childCount; i++)
        {
            if (mouthTriggerCollider.transform.parent.GetChild(i).GetComponent<BoxCollider2D>())
            {
                mouthTriggerCollider.transform.parent.GetChild(i).GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    [PunRPC]
    public void DisableCollisionTrigger()
    {
        for (int i = 0; i < mouthTriggerCollider.transform.parent.childCount; i++)
        {
            if (mouthTriggerCollider.transform.parent.GetChild(i).GetComponent<BoxCollider2D>())
            {
                mouthTriggerCollider.transform.parent.GetChild(i).GetComponent<BoxCollider2D>().enabled = false;
            }
        }
    }

    [PunRPC]
    private void RpcRespawn()
    {
        if (photonView.isMine)
        {
            setPlayerDefaultHealth();
        }
        Invoke("EnableCollisionTrigger",5f);
        stopTheSharkNow = false;
        // Unparents before restoring scale, so the stored localScale applies in world space and
        // not under the eater's mouth.
        transform.SetParent(null);
        transform.position = mpspawnpoint;
        transform.localScale = mySharkSize;
        mouthTriggerCollider.GetComponent<sharkSwallowController>().ResetShark();
        resetMouthTrigger();
        AliveAnim();
        if (mapPointer)
        {
            mapPointer.gameObject.SetActive(true);
        }
    }
    public void RespawnPlayer()
    {
        // Sent to all clients so every copy of this shark respawns together.
        photonView.RPC("RpcRespawn", PhotonTargets.All);
    }
    private void eatingDone()
    {
        // Only the owner opens the popup and detaches; other copies stay under the eater's mouth
        // until RpcRespawn.
        if (photonView.isMine)
        {
            SaveMeCall();
            transform.SetParent(null);
        }
    }

    private void GetPP()
    {
        // Retries every half second until the PlayerProps component is found.
        pp = GetComponent<PlayerProps>();
        if (pp == null)
            Invoke("GetPP", 0.5f);
    }

    /// <summary>
    /// Maps the 1-based shark type to starting health: 1 gives 100, 2 gives 90, 3–4 give 80, 5–6
    /// give 70, 7–8 give 40, and 9–10 give 30. Any other value leaves health unchanged.
    /// </summary>
    public void setPlayerDefaultHealth()
    {
        if (mpsharkval == 1)
        {
            RPhotonController.singleton.PlayerHealth = 100;
        }
        else if (mpsharkval == 2)
        {
            RPhotonController.singleton.PlayerHealth = 90;
        }
        else if (mpsharkval == 3)
        {
            RPhotonController.singleton.PlayerHealth = 80;
        }
        else if (mpsharkval == 4)
        {
            RPhotonController.singleton.PlayerHealth = 80;
        }
        else if (mpsharkval == 5)
        {
            RPhotonController.singleton.PlayerHealth = 70;
        }
        else if (mpsharkval == 6)
        {
            RPhotonController.singleton.PlayerHealth = 70;
        }
        else if (mpsharkval == 7)
        {
            RPhotonController.singleton.PlayerHealth = 40;
        }
        else if (mpsharkval == 8)
        {
            RPhotonController.singleton.PlayerHealth = 40;
        }
        else if (mpsharkval == 9)
        {
            RPhotonController.singleton.PlayerHealth = 30;
        }
        else if (mpsharkval == 10)
        {
			RPhotonController.singleton.PlayerHealth = 30;
        }
    }

    #endregion

    void Start()
    {
        // _GameManager is used unconditionally further down, so GameManagers.Instance has to exist
        // by the time Start runs.
        if (GameManagers.Instance) {
            _GameManager = GameManagers.Instance;
        }

        GetPP();
        if (photonView) {
            if (photonView.isMine) {
                // Selected type converted to 1-based, the form setPlayerDefaultHealth and
                // shark_Value use.
                mpsharkval = (int)SharkSelection.SelectedShark.sharktype + 1;
                setPlayerDefaultHealth();
                _GameManager.playername.text = PhotonNetwork.player.NickName;
                playerNameTxt.text = PhotonNetwork.player.NickName;
                UpdatePlayerHealthUI();
                // Five seconds later, checks that this client received a word mask.
                Invoke("CheckIsAssignedChar", 5f);
            } else {
                playerNameTxt.text = GetComponent<PhotonView>().owner.NickName;
            }
            // The owner gets the player pointer and other sharks the opponent pointer. The pointer
            // sits on the map at the shark's world coordinates as its local position.
            if (_GameManager && _GameManager.MultiplayerMapPointer_Player) {
                if (photonView.isMine) {
                    mapPointer = Instantiate(_GameManager.MultiplayerMapPointer_Player);
                } else {
                    mapPointer = Instantiate(_GameManager.MultiplayerMapPointer_Opponent);
                    boostBubbles.gameObject.SetActive(false);
                    boostLines.gameObject.SetActive(false);
                }
                electricShock.gameObject.SetActive(false);
                bloodEffectShark.gameObject.SetActive(false);
                mapPointer.transform.SetParent(_GameManager.mapParent.transform);
                mapPointer.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                mapPointer.transform.localPosition = transform.position;
            }
            // Remote copies are kinematic and gravity-free, since their motion comes only from
            // easing toward streamed values. Returning here keeps camera and input wiring to the
            // owner's copy.
            if (!photonView.isMine) {
                GetComponent<Rigidbody>().isKinematic = true;
                GetComponent<Rigidbody>().useGravity = false;
                return;
            }

            RPhotonController._isloaded = true;

            // Joins the selected shark's props with a trailing '*': props 3 and 7 give "3*7*".
            string props = string.Empty;
            for (int i = 0; i < GameDataHandler.Instance.GameData.allsharkdata[SharkSelection.SelectedShark.sharkindex]._assignedprops.Count; i++)
            {
                props += GameDataHandler.Instance.GameData.allsharkdata[SharkSelection.SelectedShark.sharkindex]._assignedprops[i] + "*";
            }
			// Buffered so clients that join later still receive this shark's type and props.
			photonView.RPC("RpcSetInitData",PhotonTargets.AllBuffered,mpsharkval,props);
            _GameManager.playersconnected.text="Players connected : "+PhotonNetwork.playerList.Length;
            // Starting the target at the spawn point keeps the first MovePosition from pulling the
            // shark elsewhere.
            finalpos = transform.position;


            _GameManager.mainShark_Player = this;
            camFollow = Camera.main.GetComponent<CameraFollowTarget>();
            camFollow.target = sharkCamTarget.transform;
            camFollow.targetShark = transform;
            camFollow.sharkInstance = this;
            camFollow.SetInitCamera();

            // The master creates the first word and buffers its mask to everyone.
            if (PhotonNetwork.isMasterClient) {
                MultiplayerTask.singleton.GenerateWordAndLetters ();
                photonView.RPC ("SetCharacterMarks", PhotonTargets.AllBuffered, RPhotonController.singleton.FindableWord);

            }
                

            _GameManager.UpdateMultiplayerScoreBoard();

        } else {
            // Without a PhotonView this is single play: the shark gets the camera with no network
            // setup.
            _GameManager.mainShark_Player = this;
            camFollow = Camera.main.GetComponent<CameraFollowTarget>();
            camFollow.target = sharkCamTarget.transform;
            camFollow.targetShark = transform;
            camFollow.sharkInstance = this;
            camFollow.SetInitCamera();
        }

        rb = GetComponent<Rigidbody>();

        // Drag on the first control sets moveDir, and drag end clears it and stops the body.
        _GameManager.ui.controls[0].onDrag += MobileVal;
        _GameManager.ui.controls[0].onDragEnd += MoveEnd;

        UpdateWaterLevel();
        prevpospoint = transform.position;


        showHideParticleEffect(electricShock, false);


        shark_Value = (int)SharkSelection.SelectedShark.sharktype + 1;
    }
    private void CheckIsAssignedChar()
    {
        // A mask of one character or fewer means no word mask has arrived yet, so the controller
        // resets its local word data.
        if (RPhotonController.singleton.LocalWordString.Length <= 1)
        {
            RPhotonController.singleton.ResetLocalStringData();

        }
    }
    [PunRPC]
    private void SetCharacterMarks(string word)
    {
        collectedletters = string.Empty;
        findableword=word;
        for (int i=0;i<findableword.Length;i++)
        collectedletters+="*";

        RPhotonController.singleton.LocalWordID = new int[collectedletters.Length];
        RPhotonController.singleton.LocalWordString = collectedletters;
    }


    public int GetSharkVal()
    {
		return mpsharkval;
    }


    /// <summary>
    /// Reuses textAnim_1 popups round-robin, wrapping to 0 at the end. Toggling off then on
    /// restarts the popup's animation, and it is placed 3 units above pos at z -15.
    /// </summary>
    public void showScoreText(Vector3 pos, int range = 0)
    {
        if (score_10_Num >= _GameManager.textAnim_1.Length)
        {
            score_10_Num = 0;
        }
        _GameManager.textAnim_1[score_10_Num].SetActive(false);
        _GameManager.textAnim_1[score_10_Num].SetActive(true);
        _GameManager.textAnim_1[score_10_Num].transform.localPosition = new Vector3(pos.x, pos.y + 3f, -15);

        _GameManager.textAnim_1[score_10_Num].transform.GetChild(0).GetComponent<TextMesh>().text = "" + range;

        score_10_Num++;
    }

    private void showNeedBiggerShark()
    {
        // Off then on restarts the message even if it is already showing.
        _GameManager.needBiggerShark_Txt.SetActive(false);
        _GameManager.needBiggerShark_Txt.SetActive(true);
    }
    private void showNeedWeapon()
    {
        _GameManager.needWeapon_Txt.SetActive(false);
        _GameManager.needWeapon_Txt.SetActive(true);
    }

    public void showExcallentText()
    {
        // Range of ints 0 to 19, so the message shows on about one call in twenty.
        int randValue = Random.Range(0, 20);

        if (randValue == 5)
        {
            _GameManager.excallentText.gameObject.SetActive(false);
            _GameManager.excallentText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shock particles show for 1.2 s, and the boost pose holds for 0.4 s before swimming resumes.
    /// </summary>
    public void showElectricShockOnce()
    {
        showHideParticleEffect (electricShock, true);
        Invoke("hideElectricShock", 1.2f);
        Invoke("hideElectricShockAnim", 0.4f);
        removeAllAnims();
        sharkAnimationController.SetBool("BoostAnim", true);
    }
    void hideElectricShock()
    {
        // Clears any other pending call, so repeated shocks end only once.
        CancelInvoke("hideElectricShock");
        showHideParticleEffect(electricShock, false);
    }
    void hideElectricShockAnim()
    {
        CancelInvoke("hideElectricShockAnim");
        removeAllAnims();
        sharkAnimationController.SetBool("Swimming", true);
    }

    public void showSharkColorRed_CriticalState()
    {
        
        // Stops running color tweens so this loop doesn't fight them. Both ping-pong tweens loop
        // until showSharkColor_NormalState stops them.
        iTween.Stop(gameObject);
        iTween.ValueTo(gameObject, iTween.Hash(
                        "from", initcolor, "to", Shark_Redcolor,
                        "time", 0.3f,
                        "easetype", "Linear",
                        "onUpdate", "UpdateColor",
                        "looptype", iTween.LoopType.pingPong));
        iTween.ValueTo(gameObject, iTween.Hash(
                        "from", Shark_Redcolor, "to", initcolor,
                        "time", 0.3f,
                        "delay", 0.3f,
                        "easetype", "Linear",
                        "onUpdate", "UpdateColor",
                        "looptype", iTween.LoopType.pingPong));
        _GameManager.feelingHungry.gameObject.SetActive(true);
        _GameManager.criticalSoundObj.gameObject.SetActive(true);
    }
    public void showSharkColor_NormalState()
    {
        // Ends the critical pulse and fades from red back to the base color.
        iTween.Stop(gameObject);
        iTween.ValueTo(gameObject, iTween.Hash(
                        "from", Shark_Redcolor, "to", initcolor,
                        "time", 0.3f,
                        "easetype", "Linear",
                        "onUpdate", "UpdateColor"));
        _GameManager.feelingHungry.gameObject.SetActive(false);
        _GameManager.criticalSoundObj.gameObject.SetActive(false);
    }

    public void showSharkColorRed_Bomb()
    {
        
        iTween.Stop(gameObject);
        // Turns red over 0.8 s, then fades back starting at 1 s.
        iTween.ValueTo(gameObject, iTween.Hash(
                        "from", initcolor, "to", Shark_Redcolor,
                        "time", 0.8f,
                        "easetype", "Linear",
                        "onUpdate", "UpdateColor"));
        iTween.ValueTo(gameObject, iTween.Hash(
                        "from", Shark_Redcolor, "to", initcolor,
                        "time", 0.8f,
                        "delay", 1f,
                        "easetype", "Linear",
                        "onUpdate", "UpdateColor"));
    }

    public void showSharkColorGreen()
    {
        
        iTween.Stop(gameObject);
        // Flashes green for 0.3 s and fades back over 0.5 s after 0.8 s, together with the
        // electric shock.
        iTween.ValueTo(gameObject, iTween.Hash(
                        "from", initcolor, "to", Shark_GreenColor,
                        "time", 0.3f,
                        "easetype", "Linear",
                        "onUpdate", "UpdateColor"));
        iTween.ValueTo(gameObject, iTween.Hash(
                        "from", Shark_GreenColor, "to", initcolor,
                        "time", 0.5f,
                        "easetype", "Linear",
                        "delay", 0.8f,
                        "onUpdate", "UpdateColor"));
        showElectricShockOnce();
    }

    /// <summary>
    /// onUpdate target for every color tween; it tints only the first material.
    /// </summary>
    void UpdateColor(Color newColor)
    {
        mySkinColor.materials[0].color = newColor;
    }

    public void showHideBloodEffect(bool status)
    {
        if (bloodEffectShark.gameObject)
        {
			// Only emission is toggled, so particles already emitted finish their life.
			ParticleSystem.EmissionModule em = bloodEffectShark.emission;
            em.enabled = status;
        }
    }

    public void showHideParticleEffect(ParticleSystem particle, bool status)
    {
        if (particle && particle.gameObject)
        {
			ParticleSystem.EmissionModule em = particle.emission;
            // Writes only on a change, since this is called from FixedUpdate every step.
            if (em.enabled != status)
                em.enabled = status;
        }
    }

    /// <summary>
    /// Clears every state bool so the one set next is the only active state.
    /// </summary>
    public void removeAllAnims()
    {
        if(sharkAnimationController){
        sharkAnimationController.SetBool("NormalAttack", false);
        sharkAnimationController.SetBool("HeavyAttackAnim", false);
        sharkAnimationController.SetBool("MidAttack", false);
        sharkAnimationController.SetBool("BoostAnim", false);
        sharkAnimationController.SetBool("WalkingAnim", false);
        sharkAnimationController.SetBool("Swimming", false);
        sharkAnimationController.SetBool("DieAnim", false);
        sharkAnimationController.SetBool("SwardAttack", false);
        }
    }

    public void makeSwimmingAnimtrue()
    {
        sharkAnimationController.SetBool("Swimming", true);
    }

    public void AI_BitingShark()
    {
        removeAllAnims();
        // Blood shows only in Blood_Mode; setSwimming three seconds later turns it off again.
        if (GameManagers.Blood_Mode) {
            showHideBloodEffect(true);
        }
        sharkAnimationController.SetBool("WalkingAnim", true);
        Invoke("setSwimming", 3f);
    }

    public void DeadAnim()
    {
        IsSharkAlive = false;
        removeAllAnims();
        sharkAnimationController.SetBool("DieAnim", true);
        stopTheSharkNow = true;
        // Only single play freezes the body; in multiplayer the rigidbody is left as it is.
        if (!RPhotonController._ismultiplayermode)
        {
            rb.useGravity = false;
            rb.isKinematic = true;
        }
    }

    public void AliveAnim()
    {
        IsSharkAlive = true;
        removeAllAnims();
        sharkAnimationController.SetBool("Swimming", true);
        if (!RPhotonController._ismultiplayermode)
        {

            rb.useGravity = true;
            rb.isKinematic = false;
        }
    }

    void setSwimming()
    {
        showHideBloodEffect(false);
        removeAllAnims();
        sharkAnimationController.SetBool("Swimming", true);
    }

    void hideBoostAnim()
    {
        removeAllAnims();
        if (!sharkEatingState)
        {
            sharkAnimationController.SetBool("Swimming", true);
        }
    }

    void youcanBoostShark()
    {
        youCanBoostPlayer = true;
    }

    void setAttackFalse()
    {
        removeAllAnims();
    }

    public void sharkNormalSpeed()
    {
        sharkSpeedAdjustment = 2f;
        boostBubbleEff_Hide();
    }
    public void openGemAnim()
    {
        Invoke("showGemAnim", 1f);
    }
    void showGemAnim()
    {
        GameDataHandler.Instance.AddDiamonds(1);
        if (PluginManager.Instance)
        {
            PluginManager.Instance.GameRelatedToast("1 Diamond Added Successfully");
        }
        _GameManager.gemAnimation.gameObject.SetActive(true);
    }

    public void boostBubbleEff_Hide()
    {
        showHideParticleEffect(boostBubbles, false);
        showHideParticleEffect(boostLines, false);
    }

    /// <summary>
    /// Sets the boost speed factor and shows the boost pose for 0.5 s. Cancelling first makes a
    /// repeated press restart that 0.5 s window.
    /// </summary>
    void boostRelated()
    {
        BOOST_PRESSED = true;
        _underboost = true;

		sharkSpeedAdjustment = 5.5f;

        removeAllAnims();
		if (sharkAnimationController) {
        	sharkAnimationController.SetBool("BoostAnim", true);
		}
        CancelInvoke("hideBoostAnim");
        Invoke("hideBoostAnim", 0.5f);

        showHideParticleEffect(boostBubbles, true);
        showHideParticleEffect(boostLines, true);
    }

    public void sharkBoostSpeed()
    {
        if (GameManagers.bonusLevelActivated)
        {
            // The bar shows half of boosttimer, so the 0.7 threshold needs a charge of at least
            // 1.4; refilling from empty takes 7 seconds.
            if (!sharkEatingState && boosttimer > 0 && _GameManager.BoostBarBonus.fillAmount >= 0.7f)
            {
                boostRelated();
            }
        }
        else
        {
            if (!sharkEatingState && boosttimer > 0 && _GameManager.BoostBar.fillAmount >= 0.7f)
            {
                boostRelated();
            }
        }

        // An empty charge ends the boost and restores cruising speed.
        if (boosttimer <= 0)
        {
            BOOST_PRESSED = false;
            _underboost = false;
            removeAllAnims();
            sharkAnimationController.SetBool("Swimming", true);
            sharkNormalSpeed();
            showHideParticleEffect(boostBubbles, false);
            showHideParticleEffect(boostLines, false);
        }
    }

    public void sharkEatingSpeed()
    {
        // FixedUpdate rewrites this factor every step outside a jump, so 0 lasts only until the
        // next physics step.
        sharkSpeedAdjustment = 0f;
    }

    void MobileVal(Vector2 direction)
    {
        moveDir = direction;
    }

    public void stopPlayerAndStart()
    {
        // sharkFired keeps FixedUpdate's ray check from clearing stopTheSharkNow until startPlayer
        // runs.
        sharkFired = true;
        stopTheSharkNow = true;
        CameraFollowTarget.mee.Shake(20f, 0.5f);
        Invoke("startPlayer", 0.5f);
    }

    public void stopPlayerAndStart_Jelly()
    {
        sharkFired = true;
        stopTheSharkNow = true;
        CameraFollowTarget.mee.Shake(10f, 0.5f);
        Invoke("startPlayer", 0.3f);
    }

    public void stopPlayerAndStart_YouCantEat()
    {
        showNeedBiggerShark();
        sharkFired = true;
        stopTheSharkNow = true;
        Invoke("startPlayer", 0.3f);
    }
    public void stopPlayerAndStart_NeewdWeapon()
    {
        showNeedWeapon();
        sharkFired = true;
        stopTheSharkNow = true;
        Invoke("startPlayer", 0.3f);
    }

    void OnCollisionEnter(Collision colEnt)
    {
        // The flag guards against repeating the land animation on repeated contacts.
        if (colEnt.gameObject.tag == "Land" && !sharkIsOnLand)
        {
            sharkIsOnLand = true;
            removeAllAnims();
            sharkAnimationController.SetBool("WalkingAnim", true);
            sharkAnimationController.SetBool("Swimming", false);
        }
    }
    void OnCollisionExit(Collision colExit)
    {
        if (colExit.gameObject.tag == "Land" && sharkIsOnLand)
        {
            sharkIsOnLand = false;
            removeAllAnims();
            sharkAnimationController.SetBool("WalkingAnim", false);
            sharkAnimationController.SetBool("Swimming", true);
        }
    }

    void startPlayer()
    {
        // Re-targeting the current position keeps the shark from lurching toward a stale target
        // when it moves again.
        setSharkToPos();
        CameraFollowTarget.camUnderShake = false;
        sharkFired = false;
        stopTheSharkNow = false;
    }

    #region MP

    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // The owner writes position x and y and all three rotation angles; readers must take them
        // back in the same order. Position z isn't sent, since the owner pins z to 0.
        if (stream.isWriting)
        {
			stream.SendNext (networkpos.x);
			stream.SendNext (networkpos.y);

            stream.SendNext(networkrot.x);
            stream.SendNext(networkrot.y);
            stream.SendNext(networkrot.z);
        }
        else
        {
			networkpos.x= (float)stream.ReceiveNext ();
			networkpos.y= (float)stream.ReceiveNext ();
            networkrot.x = (float)stream.ReceiveNext();
            networkrot.y = (float)stream.ReceiveNext();
            networkrot.z = (float)stream.ReceiveNext();
        }
        
    }

    private void OnDisable()
    {
        // The map pointer lives under the map and not under the shark, so it has to be destroyed
        // explicitly.
        Destroy(mapPointer);

        if (eatedshark)
        {
            eatedshark.transform.SetParent(null);
        }
    }
    #endregion

    void FixedUpdate()
    {
		// Surfacing event, passing the vertical input as the range.
		if (_topgrip) {
			if (transform.position.y > _waterLevel) {
				if (_EnteredSeaLevel != null) {
					_EnteredSeaLevel.Invoke (transform.position,moveDir.y);
				}

				_topgrip = false;
			}
		}

		if (transform.position.y < _waterLevel-5) {
			_topgrip = true;
		}

		// Falling-back event with a fixed -2, plus the splash sound.
		if (_bottomtrig) {
			if (transform.position.y < _waterLevel) {
				if (_EnteredSeaLevel != null) {
					_EnteredSeaLevel.Invoke (transform.position,-2);
				}

				_bottomtrig = false;

				playRelatedSound (sharkFallSound);
			}
		}

		if (transform.position.y > _waterLevel+2) {
			_bottomtrig = true;
		}


        // In single play the map is updated even while the shark is dead.
        if (!RPhotonController._ismultiplayermode)
        {
            _GameManager.SetMapPosition();
        }

        // Dead sharks skip steering, syncing and boost; only the sea-level checks above still run.
        if (!IsSharkAlive)
            return;

        if (photonView)
        {
            if (_GameManager && _GameManager.MultiplayerMapPointer_Player){
                mapPointer.transform.localPosition = transform.position;
            }
            if (!photonView.isMine)
            {
				// Closes a share of the gap each step: at a 0.02 s step, 0.02 × 12 = 0.24 of the
				// distance.
				transform.position = Vector3.Lerp (transform.position, networkpos, Time.deltaTime * lerp_multiplier);
				transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (networkrot), Time.deltaTime * lerp_multiplier);
                return;
            }
        }

		// The owner records its transform for OnPhotonSerializeView.
		networkpos = transform.position;
		networkrot = transform.eulerAngles;

        if (GameManagers.stopAllFishes_ForPause)
            return;

        if (GameManagers.Instance)
        {
            if (GameManagers.bonusLevelActivated)
            {
                // Bar fill is half the charge, so fill runs from 0 to 1.
                _GameManager.BoostBarBonus.fillAmount = boosttimer * 0.5f;
            }
            else
            {
                _GameManager.BoostBar.fillAmount = boosttimer * 0.5f;
            }
        }

        // The bar is green once boost is available (fill 0.7 or more) and red below; color is
        // assigned only on a change.
        if (GameManagers.bonusLevelActivated)
        {
            if (_GameManager.BoostBarBonus.fillAmount >= 0.7f)
            {
                if (_GameManager.BoostBarBonus.color != Color.green)
                    _GameManager.BoostBarBonus.color = Color.green;
            }
            else if (_GameManager.BoostBarBonus.color != Color.red)
                _GameManager.BoostBarBonus.color = Color.red;
        }
        else if (_GameManager.BoostBar.fillAmount >= 0.7f)
        {
            if (_GameManager.BoostBar.color != Color.green)
                _GameManager.BoostBar.color = Color.green;
        }
        else if (_GameManager.BoostBar.color != Color.red)
            _GameManager.BoostBar.color = Color.red;
        if (_underboost)
        {
            // A full charge of 2 drains in about 1.33 s of boosting.
            boosttimer -= 1.5f * Time.deltaTime;
            if (boosttimer < 0)
            {
                boosttimer = 0;
                BOOST_PRESSED = false;
                boostBubbleEff_Hide();
                _underboost = false;
            }
        }
        else
        {
            boosttimer += 0.2f * Time.deltaTime;
            if (boosttimer > 2)
            {
                boosttimer = 2;
            }
        }

        if (!iAmInHelpGame && transform.position != prevpospoint)
        {
            // Adds half the distance in the x-y plane since the last step; help-game play isn't
            // counted.
            distancetravelled += GetDistance(prevpospoint, transform.position) * 0.5f;
            prevpospoint = transform.position;
        }

        prevpospoint = transform.position;

        // Three probe rays: straight ahead at fishRaycastLength, and two angled at forward ±
        // fishRaycastDir. Their lengths are the magnitudes of those vectors, e.g. with
        // fishRaycastDir (0, 0.5, 0) and type 9: √1.25 × 12 ≈ 13.4.
        fwd = transform.TransformDirection(Vector3.forward) * fishRaycastLength;
        Debug.DrawRay(transform.position, fwd, Color.red);


        if (shark_Value == 9)
        {
            fwd1 = transform.TransformDirection(Vector3.forward + fishRaycastDir) * 12;
            Debug.DrawRay(transform.position, fwd1, Color.red);
            fwd2 = transform.TransformDirection(Vector3.forward - fishRaycastDir) * 12;
            Debug.DrawRay(transform.position, fwd2, Color.red);
        }
        else if (shark_Value == 10)
        {
            fwd1 = transform.TransformDirection(Vector3.forward + fishRaycastDir) * 15;
            Debug.DrawRay(transform.position, fwd1, Color.red);
            fwd2 = transform.TransformDirection(Vector3.forward - fishRaycastDir) * 15;
            Debug.DrawRay(transform.position, fwd2, Color.red);
        }
        else
        {
            fwd1 = transform.TransformDirection(Vector3.forward + fishRaycastDir) * (fishRaycastLength / 1.5f);
            Debug.DrawRay(transform.position, fwd1, Color.red);
            fwd2 = transform.TransformDirection(Vector3.forward - fishRaycastDir) * (fishRaycastLength / 1.5f);
            Debug.DrawRay(transform.position, fwd2, Color.red);
        }
       


        RaycastHit hit;
        // The || stops at the first ray that hits, so hit belongs to that ray. Any hit other than
        // water stops the shark; no hit lets it move again unless sharkFired holds it.
        if (Physics.Raycast(transform.position, fwd, out hit, fishRaycastLength) ||
           Physics.Raycast(transform.position, fwd1, out hit, fwd1.magnitude) ||
           Physics.Raycast(transform.position, fwd2, out hit, fwd2.magnitude))
        {
            if (hit.transform.tag != "waterTag")
            {
                stopTheSharkNow = true;
            }
        }
        else
        {
            if (!sharkFired)
                stopTheSharkNow = false;
        }

		if (moveDir != Vector2.zero)
		{
			Move (moveDir);
			GameManagers.sharkMovingStart = true;
		} else
		{
			GameManagers.sharkMovingStart = false;	
		}

        // Keeps the shark on the z = 0 plane.
        if (transform.position.z != 0)
            transform.position = new Vector3(transform.position.x, transform.position.y, 0f);


        // Speed in units per second from this step's displacement.
        Shark_Velocity = (transform.position - previous).magnitude / Time.deltaTime;



        previous = transform.position;


				

        // A shark at or above the surface moving at 130 or less, while still able to jump, is
        // clamped to the surface.
        if (transform.position.y >= _waterLevel && Shark_Velocity <= 130f && sharkReadyToJump)
        {
            CameraFollowTarget.camViewSyle = 1;
            transform.position = new Vector3(transform.position.x, _waterLevel, transform.position.z);
        }

        if (SharkInAir)
        {
            // Vector3.Lerp clamps t to 1, and deltaTime × 200 is above 1 at normal step sizes, so
            // the pitch jumps 1.5° per step in the air.
            transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, new Vector3(transform.eulerAngles.x + 1.5f, transform.eulerAngles.y, 0f), Time.deltaTime * 200f);

        }

        // Reaching the surface always cancels the boost. The launch happens only if
        // sharkUnderBoostSpeed is still set from the speed decay after a boost.
        if (transform.position.y >= _waterLevel && sharkReadyToJump)
        {
            _underboost = false;
            BOOST_PRESSED = false;
            boostBubbleEff_Hide();
            if (sharkUnderBoostSpeed)
            {
                sharkReadyToJump = false;
				CameraFollowTarget.camViewSyle=2;
				SharkInAir=true;
				sharkTriggeredTopWater=true;
                GravityLerp.y = -150f;
                sharkSpeedAdjustment = 2f;

                rb.useGravity =true;
                // The push scales with speed: at 100 units/s and a 0.02 s step, 100 × 1650 × 0.02
                // = 3300 along forward.
                rb.AddForce(transform.forward * Shark_Velocity * 1650 * Time.deltaTime);
                
				if (MyCollider && (!MyCollider.enabled))
					MyCollider.enabled = true;
				

				if (!GameManagers.bonusLevelActivated) {
					jumpcount++;
				}

				

            }

        }



        // Back under water after a jump: everything the launch changed is reset, motion is
        // stopped, gravity and the collider are turned off, and the target is re-pinned to the
        // current spot.
        if (transform.position.y < _waterLevel && sharkTriggeredTopWater)
        {
			sharkReadyToJump = true;
			sharkSpeedAdjustment = 2f;
			CameraFollowTarget.camViewSyle=1;
			SharkInAir = false;

            finalpos= rb.transform.position;
            sharkTriggeredTopWater = false;
            GravityLerp = Vector2.zero;
            rb.velocity = Vector2.zero;
            rb.angularVelocity = Vector3.zero;
            movingAdjustment = 0;
            rb.useGravity =false;
            if (MyCollider && MyCollider.enabled)
                MyCollider.enabled=false;
        }
        // Physics.gravity is global, so this easing affects every rigidbody in the scene.
        Physics.gravity = Vector3.Lerp(Physics.gravity,GravityLerp,Time.smoothDeltaTime * 10f);

        if (CameraFollowTarget.camViewSyle == 1)
        {
            CameraFollowTarget.mee.normalViewCamera();

        }
        else if (CameraFollowTarget.camViewSyle == 2)
        {
            CameraFollowTarget.mee.zoomViewCamera();
        }
		// While jumping, the steering and speed logic below is skipped.
		if (sharkTriggeredTopWater) {
			movementDir = Vector3.zero;
			return;
		}

        if (!sharkEatingState && !sharkDamageState)
        {
            // Once boost is no longer pressed, a factor above 2 falls 0.25 per step (5.5 reaches 2
            // in 14 steps). sharkUnderBoostSpeed stays true meanwhile, which is what allows a
            // launch at the surface.
            if (sharkSpeedAdjustment > 2f)
            {
                if(!BOOST_PRESSED){
                sharkUnderBoostSpeed = true;
                sharkSpeedAdjustment = sharkSpeedAdjustment - 0.25f;
                }
            }
            else
            {
                sharkUnderBoostSpeed = false;
                sharkSpeedAdjustment = 2f;
            }
        }
        else
        {
            sharkSpeedAdjustment = 0.5f;
        }

        if (!stopTheSharkNow)
        {
            // Moves a share of the gap each step: 0.02 × 2 = 4% at cruising speed.
            rb.MovePosition(Vector3.Lerp(rb.transform.position, finalpos, Time.deltaTime * sharkSpeedAdjustment));
        }


    }

    /// <summary>
    /// Pins the target to the current spot with a zero rate; the rigidbody must exist.
    /// </summary>
    public void StopOnSpot()
    {
        if (rb)
        {
            finalpos = rb.transform.position;
            sharkSpeedAdjustment = 0f;
        }
    }
    public void shark_Bonus_Position_Revert()
    {
        rb.transform.position = _GameManager.sharkBonusMainPos;
        finalpos = rb.transform.position;
    }
    public void decreaseSharkSpeed()
    {
        sharkUnderBoostSpeed = true;
        // Lowers the factor by 0.025 per call and marks the shark as slowing from a boost.
        sharkSpeedAdjustment = sharkSpeedAdjustment - 0.025f;
    }

    public void setSharkToPos()
    {
        finalpos= rb.transform.position;
    }
    public void resetShark()
    {
        finalpos = rb.transform.position;
    }

    /// <summary>
    /// Turns toward the drag direction and sets finalpos ahead of the shark. In the air it only
    /// pushes sideways on land and returns without touching finalpos.
    /// </summary>
    private void Move(Vector2 direction = new Vector2())
    {
        if (!IsSharkAlive)
            return;
        if (direction != Vector2.zero)
        {
            // Euler x wraps, so above 256 means nose up: x = 330 gives xAngle 30. At yaw 0 the
            // last up/down flag is kept.
            if (transform.eulerAngles.y > 0)
            {
                if (transform.eulerAngles.x > 256)
                {
                    xAngle = transform.eulerAngles.x * -1 + 360;
                    sharkDirectionUP =true;
                }
                else
                {
                    sharkDirectionUP =false;
                    xAngle = transform.eulerAngles.x;
                }
            }

			// Turning is slower in the air (2) than in water (10).
			float turnSpeed ;
			if (SharkInAir) {
				turnSpeed=2f;

			} 
			else {
				turnSpeed = 10f;
			}
			if (!sharkDirectionUP) {
				// The depth component ±y/2 tilts the look direction, with its sign chosen by the
				// up flag: input (1, 0.5) looks along (1, 0.5, ±0.25).
				targetRotation = Quaternion.LookRotation (new Vector3 (direction.x, direction.y, direction.y / 2.0f));
				transform.rotation = Quaternion.Lerp (transform.rotation, targetRotation, Time.deltaTime * turnSpeed);
			}
			else {
				targetRotation = Quaternion.LookRotation (new Vector3 (direction.x, direction.y, -direction.y /2.0f));
				transform.rotation = Quaternion.Lerp (transform.rotation, targetRotation, Time.deltaTime * turnSpeed);
			}
        }

        if (SharkInAir)
		{
			if (sharkIsOnLand)  {
                // Horizontal push only while |x velocity| is under 15, in the direction of the
                // input's x sign.
                if (Mathf.Abs(rb.velocity.x) < 15f)
                {
                    if (direction.x > 0)
                    {
                        rb.AddForce(sharkMaximumSpeed * 20f * Time.deltaTime , 0, 0);
                    }
                    else
                    {
                        rb.AddForce(-sharkMaximumSpeed * 20f * Time.deltaTime, 0, 0);
                    }
                }
			}

			return;
		}else if (sharkTriggeredTopWater) {
			movementDir = Vector3.zero;
		} else if (GameManagers.bonusLevelActivated) {
			// Target offset along forward: with speeds 10 + 5 and a 0.02 s step, 15 × 0.04 = 0.6
			// units ahead.
			movementDir = transform.forward * (sharkMaximumSpeed + purchasedSpeed) * (Time.deltaTime * 2f);
		} else if (SharkInAir) {
			rb.AddForce (transform.forward * 60);
		} else {
			movementDir = transform.forward * (sharkMaximumSpeed + purchasedSpeed) * (Time.deltaTime * 2f);
		}
        // The target is built from the rigidbody position with z forced to 0; FixedUpdate then
        // eases toward it.
        finalpos = new Vector3(rb.position.x, rb.position.y, 0f) + movementDir;
    }

    private void MoveEnd()
    {
        // Ending the drag also kills leftover physics velocity, so the shark doesn't drift.
        moveDir = Vector2.zero;
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
    }

    public void ResetPosition()
    {
        // Re-targets the camera, clears motion, moves to the spawn transform, then ends both
        // controls' drags with null event data.
        camFollow.target = sharkCamTarget.transform;
        camFollow.targetShark = transform;
        camFollow.HideMask(false);

        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
        transform.position = _GameManager.spawnNew.position;
        transform.rotation = _GameManager.spawnNew.rotation;

        _GameManager.ui.controls[0].OnEndDrag(null);
        _GameManager.ui.controls[1].OnEndDrag(null);
    }

    float GetDistance(Vector3 d1, Vector3 d2)
    {
        // Distance in the x-y plane only; z is ignored.
        return Mathf.Sqrt((d2.y - d1.y) * (d2.y - d1.y) + (d2.x - d1.x) * (d2.x - d1.x));
    }
}
