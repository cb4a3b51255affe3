/*
 * Turns the menus' enum values into the integer indices PreferenceManager stores and back, and
 * reads or rewrites single characters of its saved flag strings. Attack values go through four
 * arrays per weapon family, holding a getter, a setter, a minimum and a maximum, all indexed by
 * the enum's integer value. Every method reads PreferenceManager afresh on each call. Updates to
 * XP, bought flags and attack read the stored value, change it and write the whole value back.
 */
using System;
using CannonType = WorkshopUIManager.CannonType;
using RocketType = WorkshopUIManager.RocketType;
using BombType = WorkshopUIManager.BombType;
using SlotType = WorkshopUIManager.SlotType;
using ExtraSlot = WorkshopUIManager.ExtraSlot;
using WorkshopOption = WorkshopUIManager.WorkshopOption;

/// <summary>
/// Typed face of PreferenceManager's saved values for the menus; it stores nothing of its own.
/// Bought and lock strings hold one character per item in enum order.
/// </summary>
public static class PlayerPreferenceManager {

	/// <summary>
	/// Entry i of these four arrays must belong to the weapon whose (int)CannonType is i;
	/// reordering the enum or one array pairs a cannon with another cannon's attack or bounds.
	/// </summary>
	private static readonly Func<float>[] cannonAttack = { PreferenceManager.GetYellowCannonAttack, PreferenceManager.GetOrangeCannonAttack, PreferenceManager.GetRedCannonAttack, PreferenceManager.GetBlueCannonAttack };
	private static readonly Action<float>[] setCannonAttack = { PreferenceManager.SetYellowCannonAttack, PreferenceManager.SetOrangeCannonAttack, PreferenceManager.SetRedCannonAttack, PreferenceManager.SetBlueCannonAttack };
	/// <summary>
	/// The minimum and maximum set the size of one upgrade step and the 0-to-1 scale of the
	/// percentage; nothing here checks the stored attack against them.
	/// </summary>
	private static readonly float[] minCannonAttack = { PreferenceManager.AP3D_MIN_YELLOW_CANNON_ATTACK, PreferenceManager.AP3D_MIN_ORANGE_CANNON_ATTACK, PreferenceManager.AP3D_MIN_RED_CANNON_ATTACK, PreferenceManager.AP3D_MIN_BLUE_CANNON_ATTACK };
	private static readonly float[] maxCannonAttack = { PreferenceManager.AP3D_MAX_YELLOW_CANNON_ATTACK, PreferenceManager.AP3D_MAX_ORANGE_CANNON_ATTACK, PreferenceManager.AP3D_MAX_RED_CANNON_ATTACK, PreferenceManager.AP3D_MAX_BLUE_CANNON_ATTACK };

	/// <summary>
	/// Rocket entries follow RocketType's order under the same pairing rule.
	/// </summary>
	private static readonly Func<float>[] rocketAttack = { PreferenceManager.GetStarterRocketAttack, PreferenceManager.GetIntermediateRocketAttack, PreferenceManager.GetAdvancedRocketAttack, PreferenceManager.GetExpertRocketAttack };
	private static readonly Action<float>[] setRocketAttack = { PreferenceManager.SetStarterRocketAttack, PreferenceManager.SetIntermediateRocketAttack, PreferenceManager.SetAdvancedRocketAttack, PreferenceManager.SetExpertRocketAttack };
	private static readonly float[] minRocketAttack = { PreferenceManager.AP3D_MIN_STARTER_ROCKET_ATTACK, PreferenceManager.AP3D_MIN_INTERMEDIATE_ROCKET_ATTACK, PreferenceManager.AP3D_MIN_ADVANCED_ROCKET_ATTACK, PreferenceManager.AP3D_MIN_EXPERT_ROCKET_ATTACK };
	private static readonly float[] maxRocketAttack = { PreferenceManager.AP3D_MAX_STARTER_ROCKET_ATTACK, PreferenceManager.AP3D_MAX_INTERMEDIATE_ROCKET_ATTACK, PreferenceManager.AP3D_MAX_ADVANCED_ROCKET_ATTACK, PreferenceManager.AP3D_MAX_EXPERT_ROCKET_ATTACK };

	/// <summary>
	/// Bomb entries follow BombType's order; bombs have no percentage getter here.
	/// </summary>
	private static readonly Func<float>[] bombAttack = { PreferenceManager.GetSmallBombAttack, PreferenceManager.GetMediumBombAttack, PreferenceManager.GetLargeBombAttack, PreferenceManager.GetGiantBombAttack };
	private static readonly Action<float>[] setBombAttack = { PreferenceManager.SetSmallBombAttack, PreferenceManager.SetMediumBombAttack, PreferenceManager.SetLargeBombAttack, PreferenceManager.SetGiantBombAttack };
	private static readonly float[] minBombAttack = { PreferenceManager.AP3D_MIN_SMALL_BOMB_ATTACK, PreferenceManager.AP3D_MIN_MEDIUM_BOMB_ATTACK, PreferenceManager.AP3D_MIN_LARGE_BOMB_ATTACK, PreferenceManager.AP3D_MIN_GIANT_BOMB_ATTACK };
	private static readonly float[] maxBombAttack = { PreferenceManager.AP3D_MAX_SMALL_BOMB_ATTACK, PreferenceManager.AP3D_MAX_MEDIUM_BOMB_ATTACK, PreferenceManager.AP3D_MAX_LARGE_BOMB_ATTACK, PreferenceManager.AP3D_MAX_GIANT_BOMB_ATTACK };

	/// <summary>
	/// Copies the flags and sets one character to '1', so marking twice gives the same string; for
	/// example, "0100" with index 2 gives "0110". An index past the end throws
	/// IndexOutOfRangeException, and null flags throw NullReferenceException.
	/// </summary>
	private static string MarkBought(string flags, int index)
	{
		char[] chars = flags.ToCharArray();
		chars[index] = '1';
		return new string(chars);
	}

	#region Helicopters, offers, tutorial
	public static StoreUIManager.StoreHeliType GetSelectedHelicopter()
	{
		return (StoreUIManager.StoreHeliType)PreferenceManager.GetSelectedHelicopter();
	}

	public static bool IsHeliBought(StoreUIManager.StoreHeliType type)
	{
		// Any character other than '1' counts as not bought, and a type past the string's end
		// throws IndexOutOfRangeException.
		return PreferenceManager.GetHeliBought()[(int)type] == '1';
	}

	public static void SetHeliBought(StoreUIManager.StoreHeliType type)
	{
		// Read, change one character, write back; the other helicopters' flags are kept as stored.
		PreferenceManager.SetHeliBought(MarkBought(PreferenceManager.GetHeliBought(), (int)type));
	}

	public static bool getOneTimeChopperOfferTried()
	{
		return PreferenceManager.getOneTimeChopperOfferTried();
	}

	public static bool GetHasBeenThroughWorkshopTutorial()
	{
		// Any stored value other than 1 counts as not done.
		return PreferenceManager.GetWorkshopTutorialComplete() == 1;
	}
	#endregion

	#region Currency and XP
	public static int GetCash()
	{
		return PreferenceManager.GetCash();
	}

	public static void AddCash(int cash)
	{
		PreferenceManager.addCash(cash);
	}

	/// <summary>
	/// Gold and coins are one currency.
	/// </summary>
	public static int GetGold()
	{
		return PreferenceManager.GetCoins();
	}

	public static void AddGold(int gold)
	{
		// StoreUIManager.BuyHeli spends gold by passing a negative amount here.
		PreferenceManager.addCoins(gold);
	}

	/// <summary>
	/// Adds to current and total XP; each time current XP reaches the next level-up XP the level
	/// number rises by one and the rest carries over.
	/// </summary>
	public static void IncrementCurrentXP(int xp)
	{
		// Total XP grows once by the whole amount, before any level-up is counted.
		PreferenceManager.SetTotalXP(PreferenceManager.GetTotalXP() + xp);
		int currentXP = PreferenceManager.GetCurrentXP() + xp;
		// The threshold is read again on each pass, after the level number has risen. Example:
		// current XP 80, xp 50, threshold 100 gives 130, then 30 after one level-up, and 30 is
		// stored. The loop ends only while the threshold is above zero. Negative xp lowers the XP
		// values but never lowers the level.
		while (currentXP >= PreferenceManager.GetNextLevelUpXP())
		{
			currentXP -= PreferenceManager.GetNextLevelUpXP();
			PreferenceManager.SetCurrentLevelNumber(PreferenceManager.GetCurrentLevelNumber() + 1);
		}
		PreferenceManager.SetCurrentXP(currentXP);
	}
	#endregion

	#region Selected weapons and extra slots
	public static CannonType GetSelectedCannon()
	{
		// The cast does no range check, so a stored number outside the enum comes back as an
		// unnamed CannonType value.
		return (CannonType)PreferenceManager.GetCannonSelected();
	}

	public static void SetSelectedCannon(CannonType type)
	{
		PreferenceManager.SetCannonSelected((int)type);
	}

	public static BombType GetSelectedBomb()
	{
		return (BombType)PreferenceManager.GetBombSelected();
	}

	public static void SetSelectedBomb(BombType type)
	{
		PreferenceManager.SetBombSelected((int)type);
	}

	public static RocketType GetSelectedRocket()
	{
		return (RocketType)PreferenceManager.GetRocketSelected();
	}

	public static void SetSelectedRocket(RocketType type)
	{
		PreferenceManager.SetRocketSelected((int)type);
	}

	public static ExtraSlot GetExtraSlot(SlotType slot)
	{
		switch (slot)
		{
		case SlotType.SLOT1: return (ExtraSlot)PreferenceManager.GetSlot1Weapon();
		case SlotType.SLOT2: return (ExtraSlot)PreferenceManager.GetSlot2Weapon();
		case SlotType.SLOT3: return (ExtraSlot)PreferenceManager.GetSlot3Weapon();
		case SlotType.SLOT4: return (ExtraSlot)PreferenceManager.GetSlot4Weapon();
		// A slot outside SLOT1 to SLOT4 reads as NONE rather than throwing.
		default: return ExtraSlot.NONE;
		}
	}

	public static void SetExtraSlot(SlotType slot, ExtraSlot weapon)
	{
		// Any other slot value writes nothing.
		switch (slot)
		{
		case SlotType.SLOT1: PreferenceManager.SetSlot1Weapon((int)weapon); break;
		case SlotType.SLOT2: PreferenceManager.SetSlot2Weapon((int)weapon); break;
		case SlotType.SLOT3: PreferenceManager.SetSlot3Weapon((int)weapon); break;
		case SlotType.SLOT4: PreferenceManager.SetSlot4Weapon((int)weapon); break;
		}
	}
	#endregion

	#region Bought and locked
	public static bool IsCannonBought(CannonType type)
	{
		return PreferenceManager.GetCannonBought()[(int)type] == '1';
	}

	public static void SetCannonBought(CannonType type)
	{
		PreferenceManager.SetCannonBought(MarkBought(PreferenceManager.GetCannonBought(), (int)type));
	}

	public static bool IsCannonLocked(CannonType type)
	{
		// Lock strings use the opposite sense to bought strings: '0' means locked. With
		// StoreUIManager's "1100", index 2 reads '0', so that cannon is locked.
		return PreferenceManager.GetCannonLocked()[(int)type] == '0';
	}

	public static bool IsRocketBought(RocketType type)
	{
		return PreferenceManager.GetRocketBought()[(int)type] == '1';
	}

	public static void SetRocketBought(RocketType type)
	{
		PreferenceManager.SetRocketBought(MarkBought(PreferenceManager.GetRocketBought(), (int)type));
	}

	public static bool IsRocketLocked(RocketType type)
	{
		return PreferenceManager.GetRocketLocked()[(int)type] == '0';
	}

	public static bool IsBombBought(BombType type)
	{
		return PreferenceManager.GetBombBought()[(int)type] == '1';
	}

	public static void SetBombBought(BombType type)
	{
		PreferenceManager.SetBombBought(MarkBought(PreferenceManager.GetBombBought(), (int)type));
	}

	public static bool IsBombLocked(BombType type)
	{
		return PreferenceManager.GetBombLocked()[(int)type] == '0';
	}

	public static string GetLockString(WorkshopOption option)
	{
		switch (option)
		{
		case WorkshopOption.CANNON: return PreferenceManager.GetCannonLocked();
		case WorkshopOption.ROCKET: return PreferenceManager.GetRocketLocked();
		case WorkshopOption.BOMB: return PreferenceManager.GetBombLocked();
		// Any other option gives an empty string, and indexing that string throws.
		default: return "";
		}
	}
	#endregion

	#region Attack
	public static float GetCannonAttack(CannonType type)
	{
		// Calls the stored getter each time, so the value is never cached here; a type above 3
		// throws IndexOutOfRangeException.
		return cannonAttack[(int)type]();
	}

	public static float GetRocketAttack(RocketType type)
	{
		return rocketAttack[(int)type]();
	}

	/// <summary>
	/// One upgrade step is a third of the weapon's MAX - MIN attack; the setters cap cannons and rockets.
	/// </summary>
	public static void IncreaseCannonAttack(CannonType type)
	{
		int i = (int)type;
		// Adds a third of the span to the current value. Example: min 10 and max 40 give steps of
		// 10, so three calls take 10 to 40, give or take float rounding.
		setCannonAttack[i](cannonAttack[i]() + (maxCannonAttack[i] - minCannonAttack[i]) / 3f);
	}

	public static void IncreaseRocketAttack(RocketType type)
	{
		int i = (int)type;
		setRocketAttack[i](rocketAttack[i]() + (maxRocketAttack[i] - minRocketAttack[i]) / 3f);
	}

	public static void IncreaseBombAttack(BombType type)
	{
		int i = (int)type;
		setBombAttack[i](bombAttack[i]() + (maxBombAttack[i] - minBombAttack[i]) / 3f);
	}

	public static float GetPercentageCannonAttack(CannonType type)
	{
		int i = (int)type;
		// Maps min to 0 and max to 1; for example, 20 with min 10 and max 40 gives 0.333. A stored
		// value outside the bounds falls outside 0 to 1, and equal bounds make this float division
		// give NaN or infinity instead of throwing.
		return (cannonAttack[i]() - minCannonAttack[i]) / (maxCannonAttack[i] - minCannonAttack[i]);
	}

	public static float GetPercentageRocketAttack(RocketType type)
	{
		int i = (int)type;
		return (rocketAttack[i]() - minRocketAttack[i]) / (maxRocketAttack[i] - minRocketAttack[i]);
	}
	#endregion
}
