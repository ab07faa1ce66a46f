/*
 * Handles everything the shark's mouth trigger touches: each 2D trigger contact is dispatched by
 * tag into eating, biting, collecting, teleporting or taking damage, with the matching animation
 * and sound. In multiplayer only the instance that owns the shark's root PhotonView acts, and it
 * reports results to other players through RPCs. Offline, every tag is checked in sequence, and
 * most larger targets are gated by the selected shark's 1-based size rank. Three shared flags
 * (sharkUnderHeavyAnim, sharkUnderMidAnim and the parent's sharkEatingState) stop bites from
 * overlapping. setAttackFalse is the one place that clears them; it is scheduled by Invoke and
 * always cancelled before it is rescheduled. A swallowed target is reparented under this transform
 * and tweened to eatingPosition, and an offline contact whose collider ends up disabled is then
 * scored by addScoreNow.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class sharkSwallowController : MonoBehaviour {

	/// <summary>
	/// The shark that owns this mouth. Almost every branch reads or writes its eating state,
	/// animator, speed and PlayerProps through this reference.
	/// </summary>
	public Player sharkParent;
	/// <summary>
	/// Its localPosition is the tween target for every swallowed object. Because each target is
	/// first reparented under this transform and moved with islocal set, that point is read in this
	/// transform's space.
	/// </summary>
	public GameObject eatingPosition;
	/// <summary>
	/// Set by heavy bites (humans, seals, penguins, divers, AI sharks, octopus). While it is true,
	/// mid-size bites and small fish are refused. Only setAttackFalse clears it.
	/// </summary>
	bool sharkUnderHeavyAnim;
    /// <summary>
    /// Set by mid-size bites (crabs, turtles, ducks, piranhas, jellies and similar). While it is
    /// true, heavy bites and small fish are refused. Only setAttackFalse clears it.
    /// </summary>
    bool sharkUnderMidAnim;
    EnemyType[] eatablelist;
    bool _isexists;
    int _eatablecount;

	/// <summary>
	/// Clips set in the inspector and played through playRelatedSound by the matching tag branch.
	/// Some clips are shared: puffer fish and gem fish use Sound_LionFish, and fish food and
	/// multiplayer shark kills use Sound_Seal.
	/// </summary>
	public AudioClip Sound_Humans;
	public AudioClip Sound_Scubo;
	public AudioClip Sound_Penguin;
	public AudioClip Sound_Seal;
	public AudioClip Sound_Octopus;
	public AudioClip Sound_Shark;
	public AudioClip Sound_Phirana;
	public AudioClip Sound_LionFish;
	public AudioClip Sound_JellyFish;
	public AudioClip Sound_Crabs;
	public AudioClip Sound_Turtles;
	public AudioClip Sound_Ducks;
	public AudioClip Sound_SmallFish;
	public AudioClip Sound_Bomb;
	public AudioClip ShockSound;
	public AudioClip Coin_Sound;
	public AudioClip Teleport_Sound;
	public AudioClip ChestBox_Sound;
	public AudioClip rebirth_Sound;
	public AudioClip Sound_WeaponHit;

	AudioSource audioSource;

    public Vector3 mpspawnpoint;

    /// <summary>
    /// Caches the AudioSource that sits on the same GameObject as this component.
    /// </summary>
    void Awake () {
		audioSource = GetComponent <AudioSource>();
	}

	// Use this for initialization
	void Start () {


	}
    /// <summary>
    /// Swaps the single AudioSource's clip and restarts it. A new sound therefore cuts off whatever
    /// this mouth was still playing, because there is only one channel.
    /// </summary>
    public void playRelatedSound(AudioClip audioClip)
    {
		AudioSource aud = GetComponent <AudioSource>();
		aud.clip = audioClip;
		aud.Play();
    }

    /// <summary>
    /// Holds the shark's local scale from the moment it touches a Teleport. That scale is shrunk to
    /// zero during the jump and tweened back to this value in reset_Teleport.
    /// </summary>
    Vector3 originalScale;
    /// <summary>
    /// Last stage of the teleport sequence, invoked 2 s after teleportCompleted. Timeline: contact
    /// at t=0 shrinks and moves the shark for 1 s, teleportCompleted runs at about t=1, this runs
    /// at about t=3, and the regrow tween waits 1 s and lasts 1 s, so teleportCompleted_New fires
    /// at about t=5.
    /// </summary>
    void reset_Teleport()
    {
        GameManagers.Instance.BonusLevel_ShowHide(false, true);
		// Lets the fish move again; the Teleport contact paused them.
		GameManagers.stopAllFishes_ForPause = false;
        iTween.ScaleTo(sharkParent.gameObject, iTween.Hash("scale", originalScale, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1.0f, "delay", 1.0f, "OnComplete", "teleportCompleted_New", "onCompleteTarget", this.gameObject));
        // Physics is switched back on at once, while the 1 s delayed regrow tween is still
        // pending.
        sharkParent.transform.GetComponent<Rigidbody>().isKinematic = false;
    }
    /// <summary>
    /// Callback for the end of the regrow tween. It hands the mouth trigger back to the Player only
    /// once the shark is back at full size.
    /// </summary>
    void teleportCompleted_New()
    {
        sharkParent.resetMouthTrigger();
    }
    /// <summary>
    /// Counterpart to the IceFloating contact in OnTriggerEnter2D. It runs in both offline and
    /// multiplayer modes, so leaving floating ice always frees the shark.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.tag == "IceFloating")
        {
            // let the shark move again
            sharkParent.stopTheSharkNow = false;
            sharkParent.sharkTouchedFloating = false;
        }
    }
    /// <summary>
    /// onComplete target of the Teleport MoveTo. Once the shark has reached the teleporter, it
    /// hides the in-game header, fades in the bonus tint and schedules reset_Teleport 2 s later.
    /// </summary>
    void teleportCompleted()
    {

        GameManagers.Instance.ingameHeader.gameObject.SetActive(false);
        GameManagers.Instance.bonusTint.gameObject.GetComponent<Fade>().FadeIn();

        // Invoked by name, so renaming reset_Teleport silently breaks the teleport chain.
        Invoke("reset_Teleport", 2.0f);
    }
    /// <summary>
    /// onUpdate callback of the bonus-coin counter tween. It receives each intermediate value and
    /// writes it to the bonus coin text, which makes the number count up instead of jumping.
    /// </summary>
    void UpdateTotalGold(int totalValue)
    {
        GameManagers.Instance.bonusCoins_Txt.text = totalValue.ToString();
    }
    /// <summary>
    /// Public entry point so other components can play the rebirth clip on this mouth's
    /// AudioSource.
    /// </summary>
    public void playRebirthSound()
    {
        playRelatedSound(rebirth_Sound);
    }
    #region Specail Functions for synchronization
    /// <summary>
    /// Puts this shark into a 2 s heavy bite without touching any target. It sets the eating state
    /// and the heavy flag, turns on HeavyAttackAnim and switches to eating speed. The CancelInvoke
    /// first drops any pending reset, so an older short reset cannot end this bite early.
    /// </summary>
    public void PlayEatSetupAnim()
    {
        sharkParent.sharkEatingState = true;
        sharkParent.removeAllAnims();
        sharkUnderHeavyAnim = true;
        sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
        sharkParent.sharkEatingSpeed();
        CancelInvoke("setAttackFalse");
        Invoke("setAttackFalse", 2.0f);
    }
    /// <summary>
    /// Same steps as PlayEatSetupAnim, but it drives the SwardAttack animator bool instead of
    /// HeavyAttackAnim. It still sets the heavy flag and eating state for 2 s.
    /// </summary>
    public void PlayAttackSetupAnim()
    {
        sharkParent.sharkEatingState = true;
        sharkParent.removeAllAnims();
        sharkUnderHeavyAnim = true;
        sharkParent.sharkAnimationController.SetBool("SwardAttack", true);
        sharkParent.sharkEatingSpeed();
        CancelInvoke("setAttackFalse");
        Invoke("setAttackFalse", 2.0f);
    }
    #endregion

    /// <summary>
    /// Runs the same steps as PlayEatSetupAnim: eating state, heavy flag, HeavyAttackAnim, eating
    /// speed, and a single pending 2 s reset.
    /// </summary>
    public void PlayEatingAttackSetupAnim()
    {
        sharkParent.sharkEatingState = true;
        sharkParent.removeAllAnims();
        sharkUnderHeavyAnim = true;
        sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
        sharkParent.sharkEatingSpeed();
        CancelInvoke("setAttackFalse");
        Invoke("setAttackFalse", 2.0f);
    }
    /// <summary>
    /// Undoes the two things a Teleport contact switches off, fish pause and kinematic physics,
    /// without the bonus UI or scale steps that reset_Teleport also performs.
    /// </summary>
    public void ResetShark()
    {
        GameManagers.stopAllFishes_ForPause = false;
        sharkParent.transform.GetComponent<Rigidbody>().isKinematic = false;
    }
    /// <summary>
    /// onUpdate callback of the multiplayer session gold tween. It writes each intermediate value
    /// to the gold text.
    /// </summary>
    void UpdateSessionGold(int totalValue)
    {
        GameManagers.Instance.goldcoins.text = totalValue.ToString();
    }
    /// <summary>
    /// Destroys this mouth the first frame it is found without a parent. A mouth detached from its
    /// shark therefore stops reacting to contacts.
    /// </summary>
    void Update()
    {
        if (transform.parent == null)
        {
            Destroy(gameObject);
        }

    }
    /// <summary>
    /// Multiplayer only. It sends RpcAddHealth with the amount to the owner of the shark's root
    /// PhotonView, so health changes on the authoritative copy. Offline it does nothing.
    /// </summary>
    public void AddHealth(int health)
    {
        if (RPhotonController._ismultiplayermode)
        {
            if (!transform.root)
                return;
            GameObject parentObj = transform.root.gameObject;
            PhotonView PV = parentObj.GetComponent<PhotonView>();
            PV.RPC("RpcAddHealth", PV.owner,health);
        }
    }
    /// <summary>
    /// Single entry point for every mouth contact. The multiplayer block always returns before the
    /// offline code, so scoring at the end only happens offline.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (RPhotonController._ismultiplayermode)
        {
            if (!transform.root)
                return;

            GameObject parentObj = transform.root.gameObject;
            // Only the owner's copy of the shark processes contacts. Every other client ignores
            // them, so each contact is handled once and its effects reach other players through
            // the RPCs below.
            if (parentObj && !parentObj.GetComponent<PhotonView>().isMine)
                return;
            // Skips contacts with the shark's own colliders, which share the same root.
            if (col.transform.root.gameObject == transform.root.gameObject)
                return;

            // A dead shark eats nothing.
            if (!parentObj.GetComponent<Player>().IsSharkAlive)
                return;

            // The first character of the letter object's name is the letter passed to
            // AddFindLetter. If AddFindLetter returns false, the letter stays in the world and
            // nothing else happens.
            if (col.tag == "CollectWord")
            {
                bool collected = parentObj.GetComponent<Player>().AddFindLetter(col.name[0], col.gameObject.GetComponent<PhotonView>().viewID);
                if (!collected)
                    return;
               
                col.gameObject.SetActive(false);
                // Turning the blast off and on again restarts it, even if it was still playing
                // from an earlier letter. It is then moved onto the collected letter.
                GameManagers.Instance.LetterCollectedBlast.gameObject.SetActive(false);
                GameManagers.Instance.LetterCollectedBlast.gameObject.SetActive(true);
                GameManagers.Instance.LetterCollectedBlast.gameObject.transform.position = col.gameObject.transform.position;
                MultiplayerTask.singleton.PhotonviewActiveState(false, col.gameObject.GetComponent<PhotonView>().viewID);
                GameManagers.Instance.audio_Coin.playMySound_Coin();
                // PlayerPrefs.GetInt returns 0 for a missing key, so the first letter ever stores
                // 1.
                PlayerPrefs.SetInt("LettersEaten", PlayerPrefs.GetInt("LettersEaten") + 1);
                return;
            }
            // Fish food scores 1 point, broadcasts the eat animation to all clients and hides the
            // food locally.
            if (col.tag == "FishFood")
            {
                parentObj.GetComponent<Player>().AddScore(1);
                parentObj.GetComponent<PhotonView>().RPC("PlayEatAnim", PhotonTargets.All, new object[0]);
                col.gameObject.SetActive(false);
                playRelatedSound(Sound_Seal);
                return;
            }
            // Health pickup: the pickup is hidden and 25 health is sent to the owner through
            // AddHealth. It reuses the letter blast and coin sound as feedback.
            if (col.tag == "AddHealthTrigger")
            {
                col.gameObject.SetActive(false);
                AddHealth(25);
                GameManagers.Instance.LetterCollectedBlast.gameObject.SetActive(false);
                GameManagers.Instance.LetterCollectedBlast.gameObject.SetActive(true);
                GameManagers.Instance.LetterCollectedBlast.gameObject.transform.position = col.gameObject.transform.position;
                GameManagers.Instance.audio_Coin.playMySound_Coin();
                return;
            }
            // Shark-versus-shark contact decided by the two GetSharkVal results. Only a strictly
            // larger enemy survives. On equal values, this shark eats the other one.
            if (col.tag == "MpSharkTrigger")
            {
                int enemyShark = col.transform.root.GetComponent<Player>().GetSharkVal();
                if (enemyShark > parentObj.GetComponent<Player>().GetSharkVal())
                {
                    PhotonView PV = col.transform.root.GetComponent<PhotonView>();
                    // The ratio of the two size values. Example: 5 / 2 gives 2.5, so health =
                    // (100 / 2.5) * 0.35 = 14.
                    float sizeRatio = ((float)enemyShark / parentObj.GetComponent<Player>().GetSharkVal());
                    // Damage sent to the larger shark shrinks as the size gap grows. With equal
                    // values the ratio would be 1 and the damage 35, but equal values never reach
                    // this line.
                    float health = ((100.0f / sizeRatio) * 0.35f);
                    // The damage is applied on the enemy's owner, together with this shark's
                    // viewID so the owner knows who bit.
                    PV.RPC("RpcBiteBySmallShark", PV.owner, health, parentObj.GetComponent<PhotonView>().viewID);
                    // Whether the weapon strike or the plain bite is shown depends on the global
                    // sharkCanAttack. In both cases the animation resets after 0.5 s.
                    if (GameManagers.sharkCanAttack)
                    {
                        parentObj.GetComponent<PhotonView>().RPC("PlayAttackAnim", PhotonTargets.All, new object[0]);
                        sharkParent.removeAllAnims();
                        sharkParent.sharkAnimationController.SetBool("SwardAttack", true);
                        CancelInvoke("setAttackFalse");
                        Invoke("setAttackFalse", 0.5f);
                        playRelatedSound(Sound_WeaponHit);
                    }
                    else
                    {
                        parentObj.GetComponent<PhotonView>().RPC("PlayEatingAttackAnim", PhotonTargets.All, new object[0]);
                        sharkParent.removeAllAnims();
                        sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
                        CancelInvoke("setAttackFalse");
                        Invoke("setAttackFalse", 0.5f);
                    }
                    return;
                }
                // The smaller or equal enemy is eaten: +1 score, the eat animation for everyone,
                // and RpcDeadAnim on every client carrying this shark's viewID as the killer.
                parentObj.GetComponent<Player>().AddScore(1);
                parentObj.GetComponent<PhotonView>().RPC("PlayEatAnim", PhotonTargets.All, new object[0]);
                col.transform.root.GetComponent<PhotonView>().RPC("RpcDeadAnim", PhotonTargets.All, parentObj.GetComponent<PhotonView>().viewID);
                playRelatedSound(Sound_Seal);

                // Same PlayerPrefs counter pattern as LettersEaten; the stored total starts from
                // 0.
                PlayerPrefs.SetInt("SharksEaten", PlayerPrefs.GetInt("SharksEaten") + 1);
                return;
            }
            if (col.tag == "BonusCoin")
            {
                // Only the local owner collects. Each coin adds 5 bonus coins plus 2 gold, counted
                // both in the multiplayer PlayerProps and in GameDataHandler.
                if (sharkParent.photonView.isMine)
                {
                    GameManagers.Instance.audio_Coin.playMySound_Coin();
                    GameManagers.Instance.bonusCoins += 5;

                    // The counter text animates from the last shown value to the new total;
                    // shownCoinsValue has to be updated after the tween starts so the next coin
                    // begins from this total.
                    iTween.ValueTo(this.gameObject, iTween.Hash(
                      "from", shownCoinsValue,
                      "to", GameManagers.Instance.bonusCoins,
                      "time", .4f,
                      "easetype", "Linear", "onUpdate", "UpdateTotalGold"
                      ));
                    shownCoinsValue = GameManagers.Instance.bonusCoins;

                    // The coin's collider is disabled first, so a second contact in the same pass
                    // cannot collect it again. Its particles are then shown, its mesh hidden, and
                    // deleteMe called.
                    col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    col.gameObject.GetComponent<bonusCoinScript>().particleEff.gameObject.SetActive(true);
                    col.gameObject.GetComponent<bonusCoinScript>().coinMesh.gameObject.SetActive(false);
                    col.gameObject.GetComponent<bonusCoinScript>().deleteMe();

                    sharkParent.removeAllAnims();
                    sharkParent.sharkAnimationController.SetBool("NormalAttack", true);
                    CancelInvoke("setAttackFalse");
                    Invoke("setAttackFalse", 0.5f);
                    //Plyer Props
                    sharkParent.gameObject.GetComponent<PlayerProps>().AddMultiplayergold(2);
                    GameDataHandler.Instance.AddGold(2);
                    // Same pattern as the bonus counter: the tween runs from the old session
                    // value, and tempCoinsMP is raised only afterwards. Example: with tempCoinsMP
                    // at 10, the text counts 10 to 12 over 1 s and the field becomes 12.
                    iTween.ValueTo(this.gameObject, iTween.Hash(
                      "from", GameManagers.tempCoinsMP,
                      "to", GameManagers.tempCoinsMP + 2,
                      "time", 1.0f,
                      "easetype", "Linear", "onUpdate", "UpdateSessionGold"
                      ));
                    GameManagers.tempCoinsMP += 2;
                    return;
                }
                return;
            }
            // In multiplayer these four eat branches form an else-if chain. Small fish need
            // neither flag set and set no flag themselves, so fish can be eaten back to back, each
            // one restarting the 0.5 s reset.
            if (col.tag == "Enemy_SmallFish" && !sharkUnderHeavyAnim && !sharkUnderMidAnim)
            {
                col.transform.GetComponent<BoxCollider2D>().enabled = false;

                sharkParent.removeAllAnims();
                sharkParent.sharkAnimationController.SetBool("NormalAttack", true);
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 0.5f);

                // The collider belongs to a child. Its parent is the fish that is marked dead,
                // swallowed and handed to eatingDoneNew.
                GameObject Parent = col.transform.parent.gameObject;
                Parent.GetComponent<Flocker>().controlprops._isalive = false;

                Parent.transform.SetParent(transform);
                iTween.MoveTo(Parent.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                StartCoroutine(eatingDoneNew(Parent.transform));
                playRelatedSound(Sound_SmallFish);
            }
            else if (col.tag == "Enemy_SmallCrabs" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
            {
                sharkUnderMidAnim = true;
                sharkParent.removeAllAnims();
                sharkParent.sharkAnimationController.SetBool("MidAttack", true);
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 2.0f);

                col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
                iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                // Each mid-size target gets 1.0f from iAmUnderDyingState; heavy targets below get
                // 1.5f or 2.0f.
                col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
                col.GetComponent<BoxCollider2D>().enabled = false;
                playRelatedSound(Sound_Crabs);
            }
            else if (col.tag == "Enemy_SmallTurtles" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
            {
                sharkUnderMidAnim = true;
                sharkParent.removeAllAnims();
                sharkParent.sharkAnimationController.SetBool("MidAttack", true);
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 2.0f);

                col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
                iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
                col.GetComponent<BoxCollider2D>().enabled = false;
                playRelatedSound(Sound_Turtles);
            }
            else if (col.tag == "Enemy_Ducks" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
            {
                sharkUnderMidAnim = true;
                sharkParent.removeAllAnims();
                sharkParent.sharkAnimationController.SetBool("MidAttack", true);
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 2.0f);

                col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
                iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
                col.GetComponent<BoxCollider2D>().enabled = false;
                playRelatedSound(Sound_Ducks);
            }
            // Everything after this block runs only offline.
            return;

        }
        else
        {
            // Floating ice stops the shark. OnTriggerExit2D clears both flags when the shark
            // leaves.
            if (col.tag == "IceFloating")
            {
                // stop the shark here
                sharkParent.stopTheSharkNow = true;
                sharkParent.sharkTouchedFloating = true;
            }
            // Offline bonus coin: 5 bonus coins and the counter tween. Unlike the multiplayer
            // branch, it neither calls deleteMe nor awards gold.
            if (col.tag == "BonusCoin")
            {

                GameManagers.Instance.audio_Coin.playMySound_Coin();
                GameManagers.Instance.bonusCoins += 5;

                iTween.ValueTo(this.gameObject, iTween.Hash(
                  "from", shownCoinsValue,
                  "to", GameManagers.Instance.bonusCoins,
                  "time", .4f,
                  "easetype", "Linear", "onUpdate", "UpdateTotalGold"
                  ));
                shownCoinsValue = GameManagers.Instance.bonusCoins;
                col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                col.gameObject.GetComponent<bonusCoinScript>().particleEff.gameObject.SetActive(true);
                col.gameObject.GetComponent<bonusCoinScript>().coinMesh.gameObject.SetActive(false);

                sharkParent.removeAllAnims();
                sharkParent.sharkAnimationController.SetBool("NormalAttack", true);
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 0.5f);
            }

            // Start of the bonus-level jump. The current scale is saved before the shark shrinks
            // to zero, so reset_Teleport can restore it later.
            if (col.tag == "Teleport")
            {
                //teleport triggered
                sharkParent.GetComponent<PlayerProps>().startIngameTimer();
                originalScale = sharkParent.transform.localScale;
                GameManagers.bonusLevelActivated = true;
                col.gameObject.SetActive(false);
                // Fish stay paused until reset_Teleport or ResetShark clears this global.
                GameManagers.stopAllFishes_ForPause = true;
                iTween.ScaleTo(sharkParent.gameObject, iTween.Hash("scale", Vector3.zero, "islocal", true, "easetype", iTween.EaseType.linear, "time", 1.0f));
                // This move ends in teleportCompleted, which begins the chain of timed steps that
                // returns the shark to normal.
                iTween.MoveTo(sharkParent.gameObject, iTween.Hash("position", col.transform.position, "easetype", iTween.EaseType.linear, "time", 1.0f, "OnComplete", "teleportCompleted", "onCompleteTarget", this.gameObject, "islocal", true));
                GameManagers.Instance.sharkBonusMainPos = col.transform.position;

                // Kinematic physics keeps the Rigidbody from fighting the scale and move tweens
                // during the jump.
                sharkParent.transform.GetComponent<Rigidbody>().isKinematic = true;
                playRelatedSound(Teleport_Sound);
            }
            // Opening a chest holds the shark in eating state for 4 s. That blocks every bite
            // branch gated on sharkEatingState until the reset.
            if (col.tag == "chestBox")
            {
                col.GetComponent<chestBoxScript>().openChestNow();
                sharkParent.sharkEatingState = true;
                sharkParent.sharkEatingSpeed();
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 4.0f);
                col.GetComponent<BoxCollider2D>().enabled = false;
                // Unity's integer Random.Range excludes its upper bound, so the reward is 250 to
                // 399 coins.
                int randomCoins = UnityEngine.Random.Range(250, 400);

                sharkParent.gameObject.GetComponent<PlayerProps>().ChestGoldEarnedUpdate(randomCoins);
                playRelatedSound(ChestBox_Sound);
            }
            // Same 4 s eating hold as the chest. A rewarded video is requested only when a
            // PluginManager instance exists, and the chest sound is reused.
            if (col.tag == "VideoTrigger")
            {
                col.GetComponent<VideoBoxScript>().ShowVideoNowNow();

                sharkParent.sharkEatingState = true;
                sharkParent.sharkEatingSpeed();
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 4.0f);
                col.GetComponent<BoxCollider2D>().enabled = false;
                if (PluginManager.Instance)
                {
                    PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.IngameReward);
                }
                playRelatedSound(ChestBox_Sound);
            }
            if (col.tag == "Findable")
            {
                // A findable is named after the item it is, as a letter is named after its character.
                MissionFindables item = (MissionFindables)System.Enum.Parse(typeof(MissionFindables), col.name.Replace("(Clone)", ""));
                col.gameObject.SetActive(false);
                sharkParent.GetComponent<PlayerProps>().FoundItem(item);
                GameManagers.Instance.ShowGameDecorPurchasePopup(item);
            }
            // Gem fish are a mid-size bite with no size gate. They also play the shark's gem
            // animation.
            if (col.tag == "Enemy_GemFish" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
            {
                sharkUnderMidAnim = true;
                sharkParent.removeAllAnims();
                sharkParent.sharkAnimationController.SetBool("MidAttack", true);
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 2.0f);

                col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
                iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
                col.GetComponent<BoxCollider2D>().enabled = false;
                sharkParent.openGemAnim();
                playRelatedSound(Sound_LionFish);
            }



            // 1-based size rank of the selected shark. Example: sharkindex 2 gives sharkval 3,
            // which can eat large crabs, piranhas and Enemy_Shark3 (needing 3) but not lion fish
            // (needing 4).
            int sharkval = SharkSelection.SelectedShark.sharkindex + 1;

            // Offline small-fish swallow, following the same steps as the multiplayer one.
            if (col.tag == "Enemy_SmallFish" && !sharkUnderHeavyAnim && !sharkUnderMidAnim)
            {
                col.transform.GetComponent<BoxCollider2D>().enabled = false;

                sharkParent.removeAllAnims();
                sharkParent.sharkAnimationController.SetBool("NormalAttack", true);
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 0.5f);
             

                GameObject Parent = col.transform.parent.gameObject;
                Parent.GetComponent<Flocker>().controlprops._isalive = false;

                Parent.transform.SetParent(transform);
                iTween.MoveTo(Parent.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                StartCoroutine(eatingDoneNew(Parent.transform));
                playRelatedSound(Sound_SmallFish);
            }
            // Heavy bite with no size gate. It is refused while eating or during a mid bite, and
            // it holds the heavy flag and eating state for 2 s.
            if (col.tag == "Enemy_Humans" && !sharkParent.sharkEatingState && !sharkUnderMidAnim)
            {
                sharkParent.sharkEatingState = true;
                sharkParent.removeAllAnims();
                sharkUnderHeavyAnim = true;
                sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
                sharkParent.sharkEatingSpeed();
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 2.0f);
                // For a target on a jetski, the JetSkiCharacter object is reparented and swallowed
                // instead. The dying state still goes to the main parent script.
                if (!col.GetComponent<GetParentRef>().mainParentScript.iAmOnJetski)
                {
                    col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
                    iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                }
                else
                {
                    col.GetComponent<GetParentRef>().JetSkiCharacter.transform.SetParent(transform);
                    iTween.MoveTo(col.GetComponent<GetParentRef>().JetSkiCharacter.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                }
                col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.5f);
                col.GetComponent<BoxCollider2D>().enabled = false;
                // Humans play the clip from their own AudioManager when one is present; otherwise
                // the bite is silent.
                if (col.transform.GetComponent<AudioManager>())
                {
                    playRelatedSound(col.transform.GetComponent<AudioManager>().MySound);

                }
            }
            // Seals are handled like humans, with a fixed seal clip.
            if (col.tag == "Enemy_Seal" && !sharkParent.sharkEatingState && !sharkUnderMidAnim)
            {
                sharkParent.sharkEatingState = true;
                sharkParent.removeAllAnims();
                sharkUnderHeavyAnim = true;
                sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
                sharkParent.sharkEatingSpeed();
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 2.0f);
                if (!col.GetComponent<GetParentRef>().mainParentScript.iAmOnJetski)
                {
                    col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
                    iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                }
                else
                {
                    col.GetComponent<GetParentRef>().JetSkiCharacter.transform.SetParent(transform);
                    iTween.MoveTo(col.GetComponent<GetParentRef>().JetSkiCharacter.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                }
                col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.5f);
                col.GetComponent<BoxCollider2D>().enabled = false;
                playRelatedSound(Sound_Seal);
            }
            // Penguins are handled like humans, with a fixed penguin clip.
            if (col.tag == "Enemy_Pengiun" && !sharkParent.sharkEatingState && !sharkUnderMidAnim)
            {
                sharkParent.sharkEatingState = true;
                sharkParent.removeAllAnims();
                sharkUnderHeavyAnim = true;
                sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
                sharkParent.sharkEatingSpeed();
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 2.0f);
                if (!col.GetComponent<GetParentRef>().mainParentScript.iAmOnJetski)
                {
                    col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
                    iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                }
                else
                {
                    col.GetComponent<GetParentRef>().JetSkiCharacter.transform.SetParent(transform);
                    iTween.MoveTo(col.GetComponent<GetParentRef>().JetSkiCharacter.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                }
                col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.5f);
                col.GetComponent<BoxCollider2D>().enabled = false;
                playRelatedSound(Sound_Penguin);
            }
            // Divers are handled like humans, with a fixed diver clip.
            if (col.tag == "Enemy_Scubo" && !sharkParent.sharkEatingState && !sharkUnderMidAnim)
            {
                sharkParent.sharkEatingState = true;
                sharkParent.removeAllAnims();
                sharkUnderHeavyAnim = true;
                sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
                sharkParent.sharkEatingSpeed();
                CancelInvoke("setAttackFalse");
                Invoke("setAttackFalse", 2.0f);
                if (!col.GetComponent<GetParentRef>().mainParentScript.iAmOnJetski)
                {
                    col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
                    iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                }
                else
                {
                    col.GetComponent<GetParentRef>().JetSkiCharacter.transform.SetParent(transform);
                    iTween.MoveTo(col.GetComponent<GetParentRef>().JetSkiCharacter.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
                }

                col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.5f);
                col.GetComponent<BoxCollider2D>().enabled = false;
                playRelatedSound(Sound_Scubo);
            }
			// Offline mid-size crab bite with no size gate.
			if (col.tag == "Enemy_SmallCrabs" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				sharkUnderMidAnim = true;
				sharkParent.removeAllAnims();
				sharkParent.sharkAnimationController.SetBool("MidAttack", true);
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
				iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_Crabs);
			}
			if (col.tag == "Enemy_SmallTurtles" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				sharkUnderMidAnim = true;
				sharkParent.removeAllAnims();
				sharkParent.sharkAnimationController.SetBool("MidAttack", true);
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
				iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_Turtles);
			}
			if (col.tag == "Enemy_Ducks" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				sharkUnderMidAnim = true;
				sharkParent.removeAllAnims();
				sharkParent.sharkAnimationController.SetBool("MidAttack", true);
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);
			
				col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
				iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_Ducks);
			}
			// A bomb has no eating-state gate, and its collider is not disabled here. The shark is
			// pushed away and loses 10 life.
			if (col.tag == "Enemy_Bomb")
			{
				col.GetComponent<BombScript>().BlastBomb(col.gameObject);
				// The red flash stops the shark's running tweens, so it starts before the push.
				sharkParent.showSharkColorRed_Bomb();

				// The push points from the bomb toward the shark. Example: bomb at (10,0,0) and
				// shark at the origin give (10,0,0), negated and normalized to (-1,0,0). The
				// target is then the mouth position plus (-35,0,0).
				Vector3 dirFromHit = col.transform.position - sharkParent.transform.position;
				dirFromHit = -dirFromHit.normalized;
				Vector3 newPos = transform.position + dirFromHit * 35.0f;


				iTween.MoveTo(sharkParent.gameObject, iTween.Hash("position", newPos, "time", 0.8f, "easeType", iTween.EaseType.easeOutExpo));
				playRelatedSound(Sound_Bomb);

				sharkParent.gameObject.GetComponent<PlayerProps>().DeductLife(10);
			}
			// Medium Shark

			if (col.tag == "Enemy_Shark1" && !sharkParent.sharkEatingState && !sharkUnderMidAnim)
			{
				if (!col.GetComponent<GetParentRef>().mainParentScript.aiStartedBiting && !col.GetComponent<GetParentRef>().mainParentScript.youCantEatMe)
				{
					// Eating
					sharkParent.sharkEatingState = true;
					sharkUnderHeavyAnim = true;
					// The AI shark's own attack and walk bools are cleared before its death
					// animation, so it stops attacking while it is swallowed.
					col.GetComponent<GetParentRef>().mainParentAnim.SetBool("HeavyAttackAnim", false);
					col.GetComponent<GetParentRef>().mainParentAnim.SetBool("charWalking", false);
					col.GetComponent<GetParentRef>().mainParentAnim.SetBool("deathAnim", true);
					sharkParent.removeAllAnims();
					sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
					sharkParent.sharkEatingSpeed();
					CancelInvoke("setAttackFalse");
					Invoke("setAttackFalse", 2.0f);

					col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
					iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
					col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(2.0f);
					col.GetComponent<BoxCollider2D>().enabled = false;
					playRelatedSound(Sound_Shark);
				}
			} 
			if (col.tag == "Enemy_MediumTurtles" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
                // Medium turtles need sharkval 2. A smaller shark gets the can't-eat response, and
                // the return leaves the collider enabled, so nothing is scored.
                if (sharkval >= 2)
                {
                    // do nothing
                }
                else
                {
                    Player.Instance.stopPlayerAndStart_YouCantEat();
                    return;
                }

				sharkUnderMidAnim = true;
				sharkParent.removeAllAnims();
				sharkParent.sharkAnimationController.SetBool("MidAttack", true);
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
				iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_Turtles);
			}

			// Large Shark

			if (col.tag == "Enemy_Shark2" && !sharkParent.sharkEatingState && !sharkUnderMidAnim)
			{
				if (!col.GetComponent<GetParentRef>().mainParentScript.aiStartedBiting && !col.GetComponent<GetParentRef>().mainParentScript.youCantEatMe)
				{
	                if (sharkval >= 2)
	                {
	                    // do nothing
	                }
	                else
	                {
	                    Player.Instance.stopPlayerAndStart_YouCantEat();
	                    return;
	                }

					// Eating
					sharkParent.sharkEatingState = true;
					sharkUnderHeavyAnim = true;
					col.GetComponent<GetParentRef>().mainParentAnim.SetBool("HeavyAttackAnim", false);
					col.GetComponent<GetParentRef>().mainParentAnim.SetBool("charWalking", false);
					col.GetComponent<GetParentRef>().mainParentAnim.SetBool("deathAnim", true);
					sharkParent.removeAllAnims();
					sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
					sharkParent.sharkEatingSpeed();
					CancelInvoke("setAttackFalse");
					Invoke("setAttackFalse", 3.0f);

					col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
					iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
					col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(2.0f);
					col.GetComponent<BoxCollider2D>().enabled = false;
					playRelatedSound(Sound_Shark);
				}
			} 
			// Large crabs need sharkval 3.
			if (col.tag == "Enemy_LargeCrabs" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				if (sharkval >= 3)
				{
					// do nothing
				}
				else
				{
                    Player.Instance.stopPlayerAndStart_YouCantEat();
					return;
				}

				sharkUnderMidAnim = true;
				sharkParent.removeAllAnims();
				sharkParent.sharkAnimationController.SetBool("MidAttack", true);
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
				iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_Crabs);
			}
			// Piranhas need sharkval 3.
			if (col.tag == "Enemy_Phirana" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				if (sharkval >= 3)
				{
					// do nothing
				}
				else
				{
                    Player.Instance.stopPlayerAndStart_YouCantEat();
					return;
				}

				sharkUnderMidAnim = true;
				sharkParent.removeAllAnims();
				sharkParent.sharkAnimationController.SetBool("MidAttack", true);
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
				iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_Phirana);
			}

			// Extra AI shark tier: needs sharkval 3, resets after 3 s and gives the target 2.0f in
			// iAmUnderDyingState.
			if (col.tag == "Enemy_Shark3" && !sharkParent.sharkEatingState && !sharkUnderMidAnim)
			{
				if (!col.GetComponent<GetParentRef>().mainParentScript.aiStartedBiting && !col.GetComponent<GetParentRef>().mainParentScript.youCantEatMe)
				{
					if (sharkval >= 3)
					{
						// do nothing
					}
					else
					{
	                    Player.Instance.stopPlayerAndStart_YouCantEat();
						return;
					}

					// Eating
					sharkParent.sharkEatingState = true;
					sharkUnderHeavyAnim = true;
					col.GetComponent<GetParentRef>().mainParentAnim.SetBool("HeavyAttackAnim", false);
					col.GetComponent<GetParentRef>().mainParentAnim.SetBool("charWalking", false);
					col.GetComponent<GetParentRef>().mainParentAnim.SetBool("deathAnim", true);
					sharkParent.removeAllAnims();
					sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
					sharkParent.sharkEatingSpeed();
					CancelInvoke("setAttackFalse");
					Invoke("setAttackFalse", 3.0f);

					col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
					iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
					col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(2.0f);
					col.GetComponent<BoxCollider2D>().enabled = false;
					playRelatedSound(Sound_Shark);
				}
			} 
			// Lion fish need sharkval 4.
			if (col.tag == "Enemy_LionFish" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				if (sharkval >= 4)
				{
					// do nothing
				}
				else
				{
                    Player.Instance.stopPlayerAndStart_YouCantEat();
					return;
				}

				sharkUnderMidAnim = true;
				sharkParent.removeAllAnims();
				sharkParent.sharkAnimationController.SetBool("MidAttack", true);
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
				iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_LionFish);
			}
			// Puffer fish need sharkval 4 and reuse the lion fish clip.
			if (col.tag == "Enemy_PufferFish" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				if (sharkval >= 4)
				{
					// do nothing
				}
				else
				{
                    Player.Instance.stopPlayerAndStart_YouCantEat();
					return;
				}

				sharkUnderMidAnim = true;
				sharkParent.removeAllAnims();
				sharkParent.sharkAnimationController.SetBool("MidAttack", true);
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
				iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_LionFish);
			}

			// Small jellies can be eaten from sharkval 5. A smaller shark is stung instead: it is
			// stopped, knocked back 10 units over 0.4 s, tinted green and loses 5 life. The
			// jelly's collider stays on, so it is not scored and can sting again on a later
			// contact.
			if (col.tag == "Enemy_SmallJelly" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				if (sharkval >= 5)
				{
					sharkUnderMidAnim = true;
					sharkParent.removeAllAnims();
					sharkParent.sharkAnimationController.SetBool("MidAttack", true);
					CancelInvoke("setAttackFalse");
					Invoke("setAttackFalse", 2.0f);
					
					col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
					iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
					col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
					col.GetComponent<BoxCollider2D>().enabled = false;
					playRelatedSound(Sound_JellyFish);
					
				}
				else
				{
                    //No jelly
                    sharkParent.stopPlayerAndStart_YouCantEat();
                    sharkParent.stopPlayerAndStart_Jelly();
					
					
					Vector3 dirFromHit = col.transform.position - sharkParent.transform.position;
					dirFromHit = -dirFromHit.normalized;
					Vector3 newPos = transform.position + dirFromHit * 10.0f;
					iTween.MoveTo(sharkParent.gameObject,iTween.Hash("position", newPos,"time", 0.4f,"easeType",iTween.EaseType.easeOutExpo));
					
					sharkParent.showSharkColorGreen();
					sharkParent.gameObject.GetComponent<PlayerProps>().DeductLife(5);
					playRelatedSound(ShockSound);
					return;
				}
			} 
			// Large turtles need sharkval 5.
			if (col.tag == "Enemy_LargeTurtles" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				if (sharkval >= 5)
				{
					// do nothing
				}
				else
				{
                    Player.Instance.stopPlayerAndStart_YouCantEat();
					return;
				}

				sharkUnderMidAnim = true;
				sharkParent.removeAllAnims();
				sharkParent.sharkAnimationController.SetBool("MidAttack", true);
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
				iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_Turtles);
			}

			// Small octopus need sharkval 6 and are a heavy bite that follows the jetski handling
			// used for humans.
			if (col.tag == "Enemy_SmallOctopus" && !sharkParent.sharkEatingState && !sharkUnderMidAnim)
			{
				if (sharkval >= 6)
				{
					// do nothing
				}
				else
				{
                    Player.Instance.stopPlayerAndStart_YouCantEat();
					return;
				}


				// Eating
				sharkParent.sharkEatingState = true;
				sharkParent.removeAllAnims();
				sharkUnderHeavyAnim = true;
				sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
				sharkParent.sharkEatingSpeed();
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				if (!col.GetComponent<GetParentRef>().mainParentScript.iAmOnJetski)
				{
					col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
					iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				}
				else
				{
					col.GetComponent<GetParentRef>().JetSkiCharacter.transform.SetParent(transform);
					iTween.MoveTo(col.GetComponent<GetParentRef>().JetSkiCharacter.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				}
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.5f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_Octopus);
			}

			// Large octopus need sharkval 7 and are otherwise handled like small octopus.
			if (col.tag == "Enemy_LargeOctopus" && !sharkParent.sharkEatingState && !sharkUnderMidAnim)
			{
				if (sharkval >= 7)
				{
					// do nothing
				}
				else
				{
                    Player.Instance.stopPlayerAndStart_YouCantEat();
					return;
				}


				// Eating
				sharkParent.sharkEatingState = true;
				sharkParent.removeAllAnims();
				sharkUnderHeavyAnim = true;
				sharkParent.sharkAnimationController.SetBool("HeavyAttackAnim", true);
				sharkParent.sharkEatingSpeed();
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				if (!col.GetComponent<GetParentRef>().mainParentScript.iAmOnJetski)
				{
					col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
					iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				}
				else
				{
					col.GetComponent<GetParentRef>().JetSkiCharacter.transform.SetParent(transform);
					iTween.MoveTo(col.GetComponent<GetParentRef>().JetSkiCharacter.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				}

				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.5f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_Octopus);

			}
			// Large jellies can be eaten from sharkval 8. Below that they sting exactly like small
			// jellies.
			if (col.tag == "Enemy_LargeJelly" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				if (sharkval >= 8)
				{
					sharkUnderMidAnim = true;
					sharkParent.removeAllAnims();
					sharkParent.sharkAnimationController.SetBool("MidAttack", true);
					CancelInvoke("setAttackFalse");
					Invoke("setAttackFalse", 2.0f);
					
					col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
					iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
					col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
					col.GetComponent<BoxCollider2D>().enabled = false;
					playRelatedSound(Sound_JellyFish);
					
				}
				else
				{
					sharkParent.stopPlayerAndStart_YouCantEat();
                    sharkParent.stopPlayerAndStart_Jelly();
					
					Vector3 dirFromHit = col.transform.position - sharkParent.transform.position;
					dirFromHit = -dirFromHit.normalized;
					Vector3 newPos = transform.position + dirFromHit * 10.0f;
					iTween.MoveTo(sharkParent.gameObject,iTween.Hash("position", newPos,"time", 0.4f,"easeType",iTween.EaseType.easeOutExpo));
					sharkParent.showSharkColorGreen();
					sharkParent.gameObject.GetComponent<PlayerProps>().DeductLife(5);
					playRelatedSound(ShockSound);
					return;
				}
			}
			// Extra-large crabs need sharkval 8.
			if (col.tag == "Enemy_ExtraLargeCrabs" && !sharkParent.sharkEatingState && !sharkUnderHeavyAnim)
			{
				if (sharkval >= 8)
				{
					// do nothing
				}
				else
				{
                    Player.Instance.stopPlayerAndStart_YouCantEat();
					return;
				}

				sharkUnderMidAnim = true;
				sharkParent.removeAllAnims();
				sharkParent.sharkAnimationController.SetBool("MidAttack", true);
				CancelInvoke("setAttackFalse");
				Invoke("setAttackFalse", 2.0f);

				col.GetComponent<GetParentRef>().mainParentScript.transform.SetParent(transform);
				iTween.MoveTo(col.GetComponent<GetParentRef>().mainParentScript.gameObject, iTween.Hash("position", eatingPosition.transform.localPosition, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f));
				col.GetComponent<GetParentRef>().mainParentScript.iAmUnderDyingState(1.0f);
				col.GetComponent<BoxCollider2D>().enabled = false;
				playRelatedSound(Sound_Crabs);
			}
        
        
        }

        // Scoring is checked by Enemy component on an offline contact that a branch above ate,
        // which turned its collider off; a blocked bite does not score.
        if (!col.enabled)
            addScoreNow(col);
    }
    /// <summary>
    /// Scores an eaten enemy. Colliders without an Enemy component are skipped. Killed runs with
    /// the enemy's PlayerLifeInc before points are looked up, so the kill is recorded even when the
    /// points stay 0.
    /// </summary>
    void addScoreNow(Collider2D col)
    {
        if (!col.GetComponent<Enemy>())
            return;

        sharkParent.GetComponent<PlayerProps>().Killed(col.GetComponent<Enemy>(), col.GetComponent<Enemy>().PlayerLifeInc);
        int points = 0;
        // Points per enemy type. Any type not listed here leaves points at 0.
        switch (col.GetComponent<Enemy>().enemytype)
        {
            
            case EnemyType.SmallFish:
                points = 50;
                break;
            case EnemyType.MediumFish:
                points = 75;
                break;
            case EnemyType.LargeFish:
                points = 100;
                break;
            case EnemyType.PiranhaFish:
                points = 120;
                break;
            case EnemyType.Duck:
                points = 100;
                break;

            case EnemyType.SmallCrab:
                points = 120;
                break;
            case EnemyType.MediumCrab:
                points = 150;
                break;
            case EnemyType.LargeCrab:
                points = 150;
                break;
            case EnemyType.ExtraLargeCrab:
                points = 200;
                break;
            case EnemyType.Swimmers:
                points = 200;
                break;
            case EnemyType.seal:
                points = 200;
                break;
            case EnemyType.Penguin:
                points = 200;
                break;
            case EnemyType.SmallJelly:
                // Jelly points depend on the PlayerProps shark index being above 4. Example: at
                // index 4, a small jelly records the kill but gives 0 points and no popup.
                if (sharkParent.gameObject.GetComponent<PlayerProps>().currentsharkindex > 4)
                {
                    points = 100;
                }
                break;
            case EnemyType.MediumJelly:
                if (sharkParent.gameObject.GetComponent<PlayerProps>().currentsharkindex > 4)
                {
                    points = 110;
                }
                break;
            case EnemyType.LargeJelly:
                if (sharkParent.gameObject.GetComponent<PlayerProps>().currentsharkindex > 4)
                {
                    points = 180;
                }
                break;
            case EnemyType.SmallOctopus:
                points = 100;
                break;
            case EnemyType.MediumOctopus:
                points = 120;
                break;
            case EnemyType.LargeOctopus:
                points = 200;
                break;
            case EnemyType.SmallTurtle:
                points = 80;
                break;
            case EnemyType.MediumTurtle:
                points = 100;
                break;
            case EnemyType.LargeTurtle:
                points = 200;
                break;
        }

        // A zero result skips both the praise text and the score popup.
        if (points == 0)
            return;

        sharkParent.showExcallentText();
        // The score popup appears at the mouth's eating point in world space.
        sharkParent.showScoreText(eatingPosition.transform.position, points);
    }
    /// <summary>
    /// When any eatingDoneNew finishes, every object in this list is destroyed and the list is
    /// cleared.
    /// </summary>
    public List<GameObject> flockingFishParent;
    /// <summary>
    /// Finishes a small-fish swallow. The 0.15 s move to eatingPosition finishes first; the
    /// scale-down then runs from 0.2 s to 0.35 s, and the fish is deactivated at about 0.8 s.
    /// </summary>
    IEnumerator eatingDoneNew(Transform fish)
    {
        // WaitForSeconds(0) still yields, so the rest runs on a later frame.
        yield return new WaitForSeconds(0.0f);

        if (fish.GetComponent<Flocker>())
        {
            // Blood is shown only when the global blood mode is on and the fish has a Flocker.
            if (GameManagers.Blood_Mode)
            {
                fish.GetComponent<Flocker>().showBlood();
            }

        }

        iTween.ScaleTo(fish.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f, "delay", 0.2f));
        yield return new WaitForSeconds(0.8f);
        fish.gameObject.SetActive(false);
        if (flockingFishParent.Count > 0)
        {
            foreach (GameObject flockfish in flockingFishParent)
            {
                Destroy(flockfish);
            }
			flockingFishParent.Clear ();
        }
    }
    void eatingDone(Transform fish)
    {
        fish.gameObject.SetActive(false);
    }

    /// <summary>
    /// The single reset for every bite, chest and video hold. It clears both local flags and the
    /// parent's eating state, clears the animator bools and returns the shark to Swimming. Each
    /// scheduler cancels the pending call first, so only the latest delay counts.
    /// </summary>
    void setAttackFalse()
    {
        sharkUnderHeavyAnim = false;
        sharkUnderMidAnim = false;
        sharkParent.sharkEatingState = false;
        sharkParent.removeAllAnims();
        if(sharkParent)
            sharkParent.sharkAnimationController.SetBool("Swimming", true);
    }
    /// <summary>
    /// Value the bonus-coin counter was last sent toward, starting at 0. Both coin branches tween
    /// from it and then raise it. Example: the first coin counts 0 to 5 and stores 5; the second
    /// counts 5 to 10.
    /// </summary>
    int shownCoinsValue = 0;
}
