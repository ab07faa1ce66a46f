/*
 * Holds a fixed price table for head, hand and tail decorations and maps one enum value to its
 * price. GetCost takes the value boxed as object, tests which of the three enum types it is and
 * switches on it. Anything unmatched costs 0.
 */
using UnityEngine;

public class SharkDecors : MonoBehaviour
{
	/// <summary>
	/// The costs are private and static, so they are fixed in code and reachable only through
	/// GetCost.
	/// </summary>
	[Header("HeadDecorCosts")]
	private static int KingCrownCost = 2500;

	private static int TribleCrownCost = 3800;

	private static int PirateHatCost = 3200;

	private static int WitchHatCost = 3500;

	private static int HeadPhonesCost = 4100;

	private static int LeafCrownCost = 3400;

	/// <summary>
	/// GetCost returns these values for HandDecors members.
	/// </summary>
	[Header("WingDecorCosts")]
	private static int ThorHammerCost = 4500;

	private static int SpoonCost = 2800;

	private static int SkateBoardCost = 2550;

	private static int MagicStickCost = 3550;

	private static int BaseBallStickCost = 2150;

	private static int AquaWeaponCost = 4900;

	private static int SwardCost = 5000;

	private static int WoodWeaponCost = 3050;

	private static int TapeRecorderCost = 3200;

	private static int RugbiBallCost = 3250;

	private static int DiggerCost = 2500;

	private static int AxeCost = 4500;

	/// <summary>
	/// GetCost returns these values for TailDecors members.
	/// </summary>
	[Header("TailDecorCosts")]
	private static int ShieldCost = 2600;

	private static int FanCost = 4100;

	private static int SwardBeltCost = 3000;

	private static int BoostCost = 2000;

	private static int OrnamentCost = 2500;

	private static int JokerCost = 3100;

	private static int BeltCost = 3800;

	private static int RingCost = 3000;

	/// <summary>
	/// Example: GetCost(HandDecors.Axe) fails the first two type tests, enters the third block and
	/// returns 4500, while GetCost(TailDecors.Boost) returns 2000. A value of any other type, or an
	/// enum value with no case, returns 0.
	/// </summary>
	public static int GetCost(object item)
	{
		// The test needs the exact enum type, so a boxed int with the same number does not match
		// here.
		if (item is HeadDecors)
		{
			switch ((HeadDecors)item)
			{
			case HeadDecors.HeadPhones:
				return SharkDecors.HeadPhonesCost;
			case HeadDecors.KingCrown:
				return SharkDecors.KingCrownCost;
			case HeadDecors.LeafCrown:
				return SharkDecors.LeafCrownCost;
			case HeadDecors.PirateHat:
				return SharkDecors.PirateHatCost;
			case HeadDecors.TribleCrown:
				return SharkDecors.TribleCrownCost;
			case HeadDecors.WitchHat:
				return SharkDecors.WitchHatCost;
			}
		}
		// A head value with no case leaves its switch and reaches this test and the next one,
		// which both fail for it, so it ends at the final return 0.
		if (item is TailDecors)
		{
			switch ((TailDecors)item)
			{
			case TailDecors.Belt:
				return SharkDecors.BeltCost;
			case TailDecors.Boost:
				return SharkDecors.BoostCost;
			case TailDecors.Fan:
				return SharkDecors.FanCost;
			case TailDecors.Joker:
				return SharkDecors.JokerCost;
			case TailDecors.Ornament:
				return SharkDecors.OrnamentCost;
			case TailDecors.Ring:
				return SharkDecors.RingCost;
			case TailDecors.Shield:
				return SharkDecors.ShieldCost;
			case TailDecors.SwardBelt:
				return SharkDecors.SwardBeltCost;
			}
		}
		if (item is HandDecors)
		{
			switch ((HandDecors)item)
			{
			case HandDecors.AquaWeapon:
				return SharkDecors.AquaWeaponCost;
			case HandDecors.Axe:
				return SharkDecors.AxeCost;
			case HandDecors.BaseBallStick:
				return SharkDecors.BaseBallStickCost;
			case HandDecors.Digger:
				return SharkDecors.DiggerCost;
			case HandDecors.MagicStick:
				return SharkDecors.MagicStickCost;
			case HandDecors.RugbiBall:
				return SharkDecors.RugbiBallCost;
			case HandDecors.SkateBoard:
				return SharkDecors.SkateBoardCost;
			case HandDecors.Spoon:
				return SharkDecors.SpoonCost;
			case HandDecors.Sward:
				return SharkDecors.SwardCost;
			case HandDecors.TapeRecorder:
				return SharkDecors.TapeRecorderCost;
			case HandDecors.ThorHammer:
				return SharkDecors.ThorHammerCost;
			case HandDecors.WoodWeapon:
				return SharkDecors.WoodWeaponCost;
			default:
				return 0;
			}
		}
		return 0;
	}

	private void Awake()
	{
	}
}
