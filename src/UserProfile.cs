/*
 * Fills a player profile panel from saved game data each time it is enabled. It shows the name,
 * level, missions, high score, gold, diamonds and counts of unlocked accessories and sharks, plus
 * a Facebook picture when one is loaded. The two counting helpers query GameDataHandler item by
 * item and treat a lock status of zero or below as unlocked. Awake publishes the instance through
 * the static Instance field.
 */
using UnityEngine;
using UnityEngine.UI;
public class UserProfile : MonoBehaviour {

	public Text playername;
	public Image UserImage;
	public Text userlevel;
	public Text totalmissionsachieved;
	public Text highscore;
	public Text achievementsunlocked;
	public Text sharksunlocked;
	public Text accessoresunlocked;
	public Text totalgold;
	public Text totaldiamonds;
	public Transform SignOutButton;
	public static UserProfile Instance;
	void Awake()
	{
		Instance = this;
	}
	void OnEnable () {
		// The sign-out button is toggled only in the Menu scene, where it is shown when
		// GooglePlayGamesHandler reports a sign-in; in other scenes it keeps its current state.
		if (Application.loadedLevelName == "Menu")
		{
			if (!GooglePlayGamesHandler.Instance.isSignIn)
			{
				SignOutButton.gameObject.SetActive(false);
			}
			else
			{
				SignOutButton.gameObject.SetActive(true);
			}
		}
		// Any stored name other than the exact string "false" disables the UITextObserver on the
		// label and writes that name directly. The value "false" leaves the observer enabled and
		// the label unchanged.
		if (PlayerPrefs.GetString("playerName") != "false")
		{
			playername.GetComponent<UITextObserver>().enabled = false;

			playername.text =PlayerPrefs.GetString("playerName");
		}
		userlevel.text=GameDataHandler.Instance.GetUserPlayLevel().ToString();
		totalmissionsachieved.text=GameDataHandler.Instance.GameData.missionscompleted.ToString();
		highscore.text = GameDataHandler.Instance.GetHighScore().ToString();
		// The totals are fixed: 26 accessories, matching the 6 head, 8 tail and 12 hand checks in
		// totalpropsunlocked, and 10 sharks.
		accessoresunlocked.text=totalpropsunlocked()+" / 26";
		sharksunlocked.text=totalsharksunlocked()+" / 10";
		totalgold.text=GameDataHandler.Instance.GetGold().ToString();
		totaldiamonds.text=GameDataHandler.Instance.GetDiamond().ToString();
		// Without a loaded picture, the image keeps its existing sprite. Otherwise the sprite
		// takes the 128 by 128 region at the texture's lower-left corner, with a bottom-left
		// pivot.
		if(FacebookHandler_CaltaVo.Instance.PlayerProfilePic!=null)
		{
			UserImage.sprite = Sprite.Create(FacebookHandler_CaltaVo.Instance.PlayerProfilePic,
				new Rect(0, 0, 128, 128), Vector2.zero);
		}
    }
	/// <summary>
	/// Counts unlocked accessories with one check per decor value, so a new head, tail or hand item
	/// needs its own check here and a new total in OnEnable. With four heads and two tails
	/// unlocked, the label shows "6 / 26".
	/// </summary>
	private int totalpropsunlocked()
	{
		int count = 0;
		if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.HeadPhones) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.KingCrown) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.LeafCrown) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.PirateHat) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.TribleCrown) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.WitchHat) <= 0)
			count++;

		if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Belt) <= 0)
			count++;
		if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Boost) <= 0)
			count++;
		if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Fan) <= 0)
			count++;
		if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Joker) <= 0)
			count++;
		if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Ornament) <= 0)
			count++;
		if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Ring) <= 0)
			count++;
		if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Shield) <= 0)
			count++;
		if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.SwardBelt) <= 0)
			count++;
		
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.WoodWeapon) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.ThorHammer) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.TapeRecorder) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Sward) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Spoon) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.SkateBoard) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.RugbiBall) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.MagicStick) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Digger) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.BaseBallStick) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Axe) <= 0)
			count++;
		if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.AquaWeapon) <= 0)
			count++;

		return count;
	}
	/// <summary>
	/// The same rule applies to SHARK1 through SHARK10: a lock value of 0 or less counts, so three
	/// unlocked sharks show "3 / 10".
	/// </summary>
	private int totalsharksunlocked()
	{
		int count = 0;
		if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK1) <= 0)
			count++;
		if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK2) <= 0)
			count++;
		if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK3) <= 0)
			count++;
		if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK4) <= 0)
			count++;
		if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK5) <= 0)
			count++;
		if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK6) <= 0)
			count++;
		if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK7) <= 0)
			count++;
		if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK8) <= 0)
			count++;
		if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK9) <= 0)
			count++;
		if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK10) <= 0)
			count++;
		return count;
	}
}
