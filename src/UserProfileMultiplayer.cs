/*
 * Fills a profile panel each time it is enabled: the stored or localized player name, the play
 * level, the counters kept in PlayerPrefs, and unlock tallies written against fixed totals. The
 * two private counters ask GameDataHandler about each accessory and each shark and count those
 * whose lock value is zero or below. A loaded Facebook profile picture replaces the avatar sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserProfileMultiplayer : MonoBehaviour
{
	/// <summary>
	/// UI labels set in the Inspector; OnEnable overwrites all seven on every enable, so none keeps
	/// a value from an earlier opening.
	/// </summary>
	public Text playername, userlevel, totalSharksUnlocked, totalAccUnlocked, totalSharksAchieved, totalWordsAchieved, totalLettersAchieved;
	public Image UserImage;
	/// <summary>
	/// Runs on every enable rather than once, so reopening the panel picks up levels, unlocks and
	/// counters changed since it was last shown.
	/// </summary>
	void OnEnable()
	{
		// Only the exact stored string "false" switches to the localized default label; any other
		// stored value is shown as the name.
		if (PlayerPrefs.GetString("playerName") == "false")
		{
			playername.text = LanguageHandler.GetCurrentLanguageText ("Player");
		}
		else
		{
			playername.text = PlayerPrefs.GetString ("playerName");
		}
		userlevel.text = GameDataHandler.Instance.GetUserPlayLevel().ToString();
		// The denominators are literals matching the number of checks in each counter, 26
		// accessories and 10 sharks; adding an item to a counter needs the matching literal
		// changed here. E.g. 3 unlocked props shows "3 / 26".
		totalAccUnlocked.text = totalpropsunlocked() + " / 26";
		totalSharksUnlocked.text = totalsharksunlocked() + " / 10";
		// PlayerPrefs.GetInt returns 0 for a key never written, so a fresh install shows 0 for
		// these three counters.
		totalSharksAchieved.text = PlayerPrefs.GetInt("SharksEaten").ToString();
		totalWordsAchieved.text = PlayerPrefs.GetInt("WordsEaten").ToString();
		totalLettersAchieved.text = PlayerPrefs.GetInt("LettersEaten").ToString();
		// With no loaded picture the Image keeps whatever sprite it already had.
		if (FacebookHandler_CaltaVo.Instance.PlayerProfilePic != null)
		{
			// The sprite is cut from a fixed 128 by 128 region at the texture's bottom-left
			// corner, with the pivot also there (Vector2.zero).
			UserImage.sprite = Sprite.Create(FacebookHandler_CaltaVo.Instance.PlayerProfilePic, new Rect(0, 0, 128, 128), Vector2.zero);
		}
	}
    /// <summary>
    /// Counts unlocked accessories over the head, tail and hand slots (6, 8 and 12 checks),
    /// treating a lock status of zero or below as unlocked; the result runs from 0 to 26.
    /// </summary>
    int totalpropsunlocked()
    {
        int count = 0;

        if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.HeadPhones) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.KingCrown) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.LeafCrown) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.PirateHat) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.TribleCrown) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.WitchHat) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Belt) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Boost) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Fan) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Joker) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Ornament) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Ring) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Shield) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.SwardBelt) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.WoodWeapon) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.ThorHammer) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.TapeRecorder) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Sward) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Spoon) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.SkateBoard) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.RugbiBall) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.MagicStick) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Digger) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.BaseBallStick) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Axe) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.AquaWeapon) <= 0)
        {
            count += 1;
        }
        return count;
    }
    /// <summary>
    /// Same rule for the ten types SHARK1 to SHARK10: each lock value of zero or below adds one, so
    /// the count runs from 0 to 10.
    /// </summary>
    int totalsharksunlocked()
    {
        int count = 0;

        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK1) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK2) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK3) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK4) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK5) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK6) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK7) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK8) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK9) <= 0)
        {
            count += 1;
        }
        if (GameDataHandler.Instance.GetSharkLock(SharkType.SHARK10) <= 0)
        {
            count += 1;
        }
        

        return count;
    }
}
