/*
 * Describes one shark's base stats and upgrade limits and costs, as set in the inspector, while
 * its current survival time, speed and bite power are stored in GameDataHandler under sharkindex.
 * The Final properties read those stored values, first filling in any negative one from the base
 * stat, and write through when set. ResetValues puts all three back to base. The bonus helpers
 * give a whole-number percentage of a base stat.
 */
using UnityEngine;

[System.Serializable]
public struct SHARK {
	public SharkType sharktype;
	public string SharkName;
	public int sharkindex;
	public int sharkcost;
	public int sharkcostwDiamond;
	public EnemyType[] Eatables;
	public int SurvivalTime;
	public int MaxSurvTime;
	public int UnitSurvTime;
	public int UnitSurvTimeCost;
	public float _survtime;
	public int BoostTime;
	public int SharkSpeed;
	public int MaxSpeed;
	public int UnitSpeed;
	public int UnitSpeedCost;
	public int BitePower;
	public int MaxBitePower;
	public int UnitBitePower;
	public int UnitBitePowerCost;
	public int GoldRushPercentage;

	#region Local Helper Functions for shark
	public void ResetValues ()
	{
		GameDataHandler.Instance.SetSharkSurvivalTime (sharkindex, SurvivalTime);
		GameDataHandler.Instance.SetSharkSpeed (sharkindex, SharkSpeed);
		GameDataHandler.Instance.SetSharkBitePower (sharkindex, BitePower);
	}

	/// <summary>
	/// The value lives in GameDataHandler, so every copy of this struct with the same sharkindex
	/// reads and writes the same stat.
	/// </summary>
	public int FinalSurvivalTime {
		get {
			// A negative stored value is replaced by the base stat; for example, a stored -1 with
			// SurvivalTime 30 is stored and returned as 30.
			if (GameDataHandler.Instance.GetSharkSurvivalTime (sharkindex) < 0)
				GameDataHandler.Instance.SetSharkSurvivalTime (sharkindex, SurvivalTime);
			return GameDataHandler.Instance.GetSharkSurvivalTime (sharkindex);
		}
		set {
			GameDataHandler.Instance.SetSharkSurvivalTime (sharkindex, value);
		}

	}

	public int FinalSharkSpeed {
		get {
			if (GameDataHandler.Instance.GetSharkSpeed (sharkindex) < 0)
				GameDataHandler.Instance.SetSharkSpeed (sharkindex, SharkSpeed);
			return GameDataHandler.Instance.GetSharkSpeed (sharkindex);
		}
		set {
			GameDataHandler.Instance.SetSharkSpeed (sharkindex, value);
		}
	}

	public int FinalBitePower {
		get {
			if (GameDataHandler.Instance.GetSharkBitePower (sharkindex) < 0)
				GameDataHandler.Instance.SetSharkBitePower (sharkindex, BitePower);
			return GameDataHandler.Instance.GetSharkBitePower (sharkindex);
		}
		set {
			GameDataHandler.Instance.SetSharkBitePower (sharkindex, value);
		}
	}

	public int GetSurvivalBonus (int percentage)
	{
		// Integer division drops the remainder; for example, SurvivalTime 45 at 10 percent gives
		// 450 / 100 = 4.
		return SurvivalTime * percentage / 100;
	}

	public int GetBoosterBonus (int percentage)
	{
		return BoostTime * percentage / 100;
	}

	public int GetSharkSpeedBonus (int percentage)
	{
		return SharkSpeed * percentage / 100;
	}
	#endregion
}
