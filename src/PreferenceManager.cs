/*
 * Persists the player's progress, currency, purchases, upgrades, settings and timestamps in Unity
 * PlayerPrefs through static getter and setter pairs, each tied to a fixed key or a key built from
 * a prefix plus a number or enum name. Getters pass a default to PlayerPrefs, so an unset key
 * reads as that default until something is written. Cash and coins use a sentinel default to seed
 * starting amounts on first read. Upgrade counts feed the derived stats for health, regeneration,
 * fire rate and attack. Date values go through invariant-culture text so a saved string can be
 * parsed back into the same DateTime.
 */
using System;
using System.Globalization;
using UnityEngine;

public class PreferenceManager
{
	/// <summary>
	/// Holds key names and key prefixes; several are joined with numbers or enum names to form
	/// per-episode, per-level or per-weapon keys.
	/// </summary>
	private class SharedPreference
	{
		public static string EPISODE_COMPLETED = "EP_COMPLETED";

		public static string EPISODE = "EP";

		public static string BestScore = "BestScore";

		public static string LEVEL = "LVL";

		public static string CASH = "CASH";

		public static string COINS = "COINS";

		public static string WEAPON = "W";

		public static string SELECTED_WEAPON = "SELECTED_WEAPON";

		public static string UPGRADE = "U";

		public static string ADS_REMOVED = "ADS_REMOVED";

		public static string HasRated = "HasRated";

		public static string HasLikedFB = "HasLikedFB";

		public static string LevelCompleteScreenCounter = "LCSCounter";

		public static string DAY_COUNT = "DayCount";

		public static string TIMESTAMP_TAG = "LOGIN_TIMESTAMP";
	}

	private const string K_Num_Played = "K_Num_Played";

	/// <summary>
	/// Read-through property: no field backs it, and each get or set goes straight to PlayerPrefs,
	/// with 0 when the key is unset.
	/// </summary>
	public static int NumberOfTimesGameIsPlayed
	{
		get
		{
			return PlayerPrefs.GetInt(K_Num_Played, 0);
		}
		set
		{
			PlayerPrefs.SetInt(K_Num_Played, value);
		}
	}

	private const string GAME_CLOSE_TIME = "gameclosetime";

	private const string Fuel_VALUE_TAG = "adrenalineValue";

	private const string Promo_Timer_Tag = "promotimertag";

	private const string SELECTED_PLANE = "playerSelectedPlane";

	private const string PLANE_UNLOCK = "planeUnlockStatusFor";

	/// <summary>
	/// Starting balances, written by setStartCash and setStartCoins the first time GetCash or
	/// GetCoins finds no stored value.
	/// </summary>
	public static int INITIAL_CASH = 1200;

	public static int INITIAL_COINS = 25;

	/// <summary>
	/// Health, regeneration and rate-of-fire ranges are interpolated over UpgradeLevels steps by
	/// the getUpgraded methods below.
	/// </summary>
	public static int MIN_HEALTH = 100;

	public static int MAX_HEALTH = 330;

	public static float MIN_REGEN_PERCENTAGE = 0.5f;

	public static float MAX_REGEN_PERCENTAGE = 1.5f;

	/// <summary>
	/// The value at the lowest upgrade is larger than the value at the highest, so
	/// getUpgradedRateOfFire falls from 0.18 to 0.125 as upgrades are bought.
	/// </summary>
	public static float MIN_RATE_OF_FIRE = 0.18f;

	public static float MAX_RATE_OF_FIRE = 0.125f;

	/// <summary>
	/// Divisor for every stat formula; SetUpgradeBought caps counts with a literal 23, so both must
	/// change together to keep the top upgrade equal to the MAX value.
	/// </summary>
	private static float UpgradeLevels = 23f;

	public static float MIN_Primary_Bullet_Attack = 9f;

	public static float MAX_Primary_Bullet_Attack = 100f;

	private const string AP3D_CURRENT_LEVEL = "AP3D_CURRENT_LEVEL";

	private const string AP3D_HELICOPTERS_BOUGHT = "AP3D_HELICOPTER_BOUGHT";

	private const string AP3D_HELICOPTERS_SELECTED = "AP3D_HELICOPTER_SELECTED";

	private const string AP3D_CANNON_BOUGHT = "AP3D_CANNON_BOUGHT";

	private const string AP3D_CANNON_UNLOCKED = "AP3D_CANNON_UNLOCKED";

	private const string AP3D_CANNON_SELECTED = "AP3D_CANNON_SELECTED";

	private const string AP3D_ROCKET_BOUGHT = "AP3D_ROCKET_BOUGHT";

	private const string AP3D_ROCKET_UNLOCKED = "AP3D_ROCKET_UNLOCKED";

	private const string AP3D_ROCKET_SELECTED = "AP3D_ROCKET_SELECTED";

	private const string AP3D_BOMB_BOUGHT = "AP3D_BOMB_BOUGHT";

	private const string AP3D_BOMB_UNLOCKED = "AP3D_BOMB_UNLOCKED";

	private const string AP3D_BOMB_SELECTED = "AP3D_BOMB_SELECTED";

	private const string ONE_TIME_OFFER_CHOPPER = "ONE_TIME_OFFER_CHOPPER";

	/// <summary>
	/// Each weapon's attack setter clamps to a literal equal to its MAX constant, and each getter
	/// defaults to its MIN constant, so editing a constant does not change those literals.
	/// </summary>
	private const string AP3D_YELLOW_CANNON_ATTACK = "AP3D_YELLOW_CANNON_ATTACK";

	public const float AP3D_MIN_YELLOW_CANNON_ATTACK = 30f;

	public const float AP3D_MAX_YELLOW_CANNON_ATTACK = 45f;

	private const string AP3D_ORANGE_CANNON_ATTACK = "AP3D_ORANGE_CANNON_ATTACK";

	public const float AP3D_MIN_ORANGE_CANNON_ATTACK = 60f;

	public const float AP3D_MAX_ORANGE_CANNON_ATTACK = 90f;

	private const string AP3D_RED_CANNON_ATTACK = "AP3D_RED_CANNON_ATTACK";

	public const float AP3D_MIN_RED_CANNON_ATTACK = 100f;

	public const float AP3D_MAX_RED_CANNON_ATTACK = 160f;

	private const string AP3D_BLUE_CANNON_ATTACK = "AP3D_BLUE_CANNON_ATTACK";

	public const float AP3D_MIN_BLUE_CANNON_ATTACK = 180f;

	public const float AP3D_MAX_BLUE_CANNON_ATTACK = 300f;

	private const string AP3D_SMALL_BOMB_ATTACK = "AP3D_SMALL_BOMB_ATTACK";

	public const float AP3D_MIN_SMALL_BOMB_ATTACK = 30f;

	public const float AP3D_MAX_SMALL_BOMB_ATTACK = 45f;

	private const string AP3D_MEDIUM_BOMB_ATTACK = "AP3D_MEDIUM_BOMB_ATTACK";

	public const float AP3D_MIN_MEDIUM_BOMB_ATTACK = 30f;

	public const float AP3D_MAX_MEDIUM_BOMB_ATTACK = 45f;

	private const string AP3D_LARGE_BOMB_ATTACK = "AP3D_LARGE_BOMB_ATTACK";

	public const float AP3D_MIN_LARGE_BOMB_ATTACK = 30f;

	public const float AP3D_MAX_LARGE_BOMB_ATTACK = 45f;

	private const string AP3D_GIANT_BOMB_ATTACK = "AP3D_GIANT_BOMB_ATTACK";

	public const float AP3D_MIN_GIANT_BOMB_ATTACK = 30f;

	public const float AP3D_MAX_GIANT_BOMB_ATTACK = 45f;

	private const string AP3D_STARTER_ROCKET_ATTACK = "AP3D_STARTER_ROCKET_ATTACK";

	public const float AP3D_MIN_STARTER_ROCKET_ATTACK = 75f;

	public const float AP3D_MAX_STARTER_ROCKET_ATTACK = 90f;

	private const string AP3D_INTERMEDIATE_ROCKET_ATTACK = "AP3D_INTERMEDIATE_ROCKET_ATTACK";

	public const float AP3D_MIN_INTERMEDIATE_ROCKET_ATTACK = 150f;

	public const float AP3D_MAX_INTERMEDIATE_ROCKET_ATTACK = 180f;

	private const string AP3D_ADVANCED_ROCKET_ATTACK = "AP3D_ADVANCED_ROCKET_ATTACK";

	public const float AP3D_MIN_ADVANCED_ROCKET_ATTACK = 300f;

	public const float AP3D_MAX_ADVANCED_ROCKET_ATTACK = 360f;

	private const string AP3D_EXPERT_ROCKET_ATTACK = "AP3D_EXPERT_ROCKET_ATTACK";

	public const float AP3D_MIN_EXPERT_ROCKET_ATTACK = 450f;

	public const float AP3D_MAX_EXPERT_ROCKET_ATTACK = 570f;

	private const string AP3D_SLOT1_WEAPON = "AP3D_SLOT1_WEAPON";

	private const string AP3D_SLOT2_WEAPON = "AP3D_SLOT2_WEAPON";

	private const string AP3D_SLOT3_WEAPON = "AP3D_SLOT3_WEAPON";

	private const string AP3D_SLOT4_WEAPON = "AP3D_SLOT4_WEAPON";

	public const int AP3D_UPGRADE_COST_FOR_YELLOW_CANNON = 30;

	public const int AP3D_UPGRADE_COST_FOR_ORANGE_CANNON = 60;

	public const int AP3D_UPGRADE_COST_FOR_RED_CANNON = 120;

	public const int AP3D_UPGRADE_COST_FOR_BLUE_CANNON = 240;

	public const int AP3D_UPGRADE_COST_FOR_STARTER_ROCKET = 150;

	public const int AP3D_UPGRADE_COST_FOR_INTERMEDIATE_ROCKET = 300;

	public const int AP3D_UPGRADE_COST_FOR_ADVANCED_ROCKET = 600;

	public const int AP3D_UPGRADE_COST_FOR_EXPERT_ROCKET = 1200;

	public const string AP3D_SOUND_OPTION = "AP3D_SOUND_OPTION";

	public const string AP3D_MUSIC_OPTION = "AP3D_MUSIC_OPTION";

	public const string AP3D_NOTIFICATION_OPTION = "AP3D_NOTIFICATION_OPTION";

	public const string AP3D_REMOVE_ADS_OPTION = "AP3D_REMOVE_ADS_OPTION";

	public const string AP3D_FACEBOOK_OPTION = "AP3D_FACEBOOK_OPTION";

	private const string AP3D_CURRENT_XP = "AP3D_CURRENT_XP";

	private const string AP3D_NEXT_LEVEL_UP_XP = "AP3D_NEXT_LEVEL_UP_XP";

	private const string AP3D_LEVEL_NUMBER = "AP3D_LEVEL_NUMBER";

	private const string AP3D_JUMP_TOLEVEL_SCREEN = "AP3D_JUMP_TOLEVEL_SCREEN";

	private const string AP3D_TUTORIAL_COMPLETE = "AP3D_TUTORIAL_COMPLETE";

	private const string AP3D_GAMEPLAY_TUTORIAL_COMPLETE = "AP3D_GAMEPLAY_TUTORIAL_COMPLETE";

	private const string AP3D_WORKSHOP_TUTORIAL_COMPLETE = "AP3D_WORKSHOP_TUTORIAL_COMPLETE";

	private const string AP3D_GOD_MODE = "AP3D_GOD_MODE";

	private const string AP3D_FIRST_LAUNCH = "AP3D_FIRST_LAUNCH";

	public static string APACHE_3D_TOTAL_XP = "APACHE_3D_TOTAL_XP";

	public static string AP3D_NEXT_RATEUS_LEVEL = "AP3D_NEXT_RATEUS_LEVEL";

	private const string AP3D_GOLD_RECORD_PREFIX = "AP3D_GOLD_RECORD-";

	public static int MAX_LEVEL = 100;

	/// <summary>
	/// Indexed by the current level number in GetNextLevelUpXP; index 0 is reachable only if a
	/// level number of 0 is stored.
	/// </summary>
	public static int[] LevelUpXPs = new int[15]
	{
		0, 69, 282, 558, 80, 82, 87, 82, 145, 132,
		161, 164, 180, 280, 300
	};

	/// <summary>
	/// The &amp;&amp; chain short-circuits, so the later UI manager checks run only while every
	/// earlier one returns true.
	/// </summary>
	public static bool AllBoughtAndUpgraded()
	{
		return WorkshopUIManager.AllBombsBought() && WorkshopUIManager.AllGunsFullyUpgraded() && WorkshopUIManager.AllRocketsFullyUpgraded() && StoreUIManager.AllHelisBought();
	}

	public static void SetTotalXP(int val)
	{
		PlayerPrefs.SetInt(APACHE_3D_TOTAL_XP, val);
	}

	public static int GetTotalXP()
	{
		return PlayerPrefs.GetInt(APACHE_3D_TOTAL_XP, 0);
	}

	public static void setPromoTimer(DateTime t)
	{
		// Stored as text via DateTime.ToString() and read back with DateTime.Parse, which both use
		// the invariant culture, so a change of device language does not break the saved text.
		PlayerPrefs.SetString(Promo_Timer_Tag, t.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// An empty stored string, meaning no timer was ever saved, is reported as DateTime.MinValue
	/// instead of being parsed.
	/// </summary>
	public static DateTime getPromoTimer()
	{
		string @string = PlayerPrefs.GetString(Promo_Timer_Tag, string.Empty);
		if (@string == string.Empty)
		{
			return DateTime.MinValue;
		}
		return DateTime.Parse(@string, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The key is the prefix followed by the number, so episode 3 is saved under "EP3".
	/// </summary>
	public static void SaveEpisodeUnlocked(int EpisodeNumber)
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.EPISODE + EpisodeNumber, 1);
	}

	/// <summary>
	/// Episode 1 is always reported unlocked without reading storage; any other episode needs a
	/// stored 1.
	/// </summary>
	public static bool getEpisodeUnlockedStatus(int EpisodeNumber)
	{
		if (EpisodeNumber == 1)
		{
			return true;
		}
		return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.EPISODE + EpisodeNumber, 0) == 1;
	}

	public static void SaveBestScore(int BestScore)
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.BestScore, BestScore);
	}

	public static int getBestScore()
	{
		return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.BestScore, 0);
	}

	/// <summary>
	/// Uses its own prefix, so episode 3 completion is "EP_COMPLETED3" and stays separate from the
	/// unlock key "EP3".
	/// </summary>
	public static void SaveEpisodeCompleted(int EpisodeNumber)
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.EPISODE_COMPLETED + EpisodeNumber, 1);
	}

	public static bool getEpisodeCompleted(int EpisodeNumber)
	{
		return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.EPISODE_COMPLETED + EpisodeNumber, 0) == 1;
	}

	public static void SaveIsAdsRemoved()
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.ADS_REMOVED, 1);
	}

	public static bool getIsAdsRemoved()
	{
		return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.ADS_REMOVED, 0) == 1;
	}

	/// <summary>
	/// The stored value is the star count; episode 2, level 3 builds the key "EP2_LVL3", and an
	/// unplayed level reads back as 0.
	/// </summary>
	public static void SaveLevelComplete(int episode, int Level, int stars)
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.EPISODE + episode + "_" + PreferenceManager.SharedPreference.LEVEL + Level, stars);
	}

	public static int GetLevelCompleteStatus(int episode, int Level)
	{
		return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.EPISODE + episode + "_" + PreferenceManager.SharedPreference.LEVEL + Level, 0);
	}

	/// <summary>
	/// Adds to the current count read through GetWeaponBought, so for a type whose unset default is
	/// 1, buying 2 stores 3.
	/// </summary>
	public static void SetWeaponBought(Constant.Player_Secondary_Weapon_Type weapon, int count)
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.WEAPON + weapon.ToString(), GetWeaponBought(weapon) + count);
	}

	/// <summary>
	/// Subtracts from the current count, default included, and writes the result as it stands.
	/// </summary>
	public static void SetWeaponConsumed(Constant.Player_Secondary_Weapon_Type weapon, int count)
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.WEAPON + weapon.ToString(), GetWeaponBought(weapon) - count);
	}

	/// <summary>
	/// Shield, CoinBomb and Bomb read as 1 when unset; every other type reads as 0.
	/// </summary>
	public static int GetWeaponBought(Constant.Player_Secondary_Weapon_Type weapon)
	{
		if (weapon == Constant.Player_Secondary_Weapon_Type.Shield)
		{
			return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.WEAPON + weapon.ToString(), 1);
		}
		if (weapon == Constant.Player_Secondary_Weapon_Type.CoinBomb || weapon == Constant.Player_Secondary_Weapon_Type.Bomb)
		{
			return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.WEAPON + weapon.ToString(), 1);
		}
		return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.WEAPON + weapon.ToString(), 0);
	}

	/// <summary>
	/// The key is always built from Heli1 and the upgrade attribute, so planeName does not affect
	/// the result; for example the health count lives under "Heli1_UHealth" when the enum name is
	/// Health.
	/// </summary>
	public static int GetUpgradeBought(Constant.PlayerPlane planeName, Constant.Upgrades upgradeAttribute)
	{
		return PlayerPrefs.GetInt(Constant.PlayerPlane.Heli1.ToString() + "_" + PreferenceManager.SharedPreference.UPGRADE + upgradeAttribute, 0);
	}

	/// <summary>
	/// Like the getter, reads and writes under the Heli1 key whatever planeName is passed.
	/// </summary>
	public static void SetUpgradeBought(Constant.PlayerPlane planeName, Constant.Upgrades upgradeAttribute, int count)
	{
		int upgradeBought = GetUpgradeBought(Constant.PlayerPlane.Heli1, upgradeAttribute);
		// A purchase that would pass 23 is dropped whole, not clamped: at 22, adding 2 gives 24,
		// so nothing is written and the count stays 22.
		if (upgradeBought + count <= 23)
		{
			PlayerPrefs.SetInt(Constant.PlayerPlane.Heli1.ToString() + "_" + PreferenceManager.SharedPreference.UPGRADE + upgradeAttribute, upgradeBought + count);
		}
	}

	/// <summary>
	/// Uses -10000 as a marker for an unset key; on seeing it, stores INITIAL_CASH and recurses
	/// once, so a fresh install returns 1200.
	/// </summary>
	public static int GetCash()
	{
		int @int = PlayerPrefs.GetInt(PreferenceManager.SharedPreference.CASH, -10000);
		if (@int == -10000)
		{
			setStartCash();
			return GetCash();
		}
		return @int;
	}

	private static void setStartCash()
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.CASH, INITIAL_CASH);
	}

	/// <summary>
	/// The total is checked first: a change that would go below zero stores 0 even during the
	/// tutorial, for example 100 plus -150 gives 0; a change that stays at or above zero is written
	/// only when the tutorial is not running.
	/// </summary>
	public static void addCash(int cash)
	{
		if (GetCash() + cash < 0)
		{
			PlayerPrefs.SetInt(PreferenceManager.SharedPreference.CASH, 0);
		}
		else if (!Constant.IS_CURRENTLY_PLAYING_TUTORIAL)
		{
			PlayerPrefs.SetInt(PreferenceManager.SharedPreference.CASH, GetCash() + cash);
		}
	}

	/// <summary>
	/// Same sentinel scheme as GetCash; a fresh install seeds and returns 25.
	/// </summary>
	public static int GetCoins()
	{
		int @int = PlayerPrefs.GetInt(PreferenceManager.SharedPreference.COINS, -10000);
		if (@int == -10000)
		{
			setStartCoins();
			return GetCoins();
		}
		return @int;
	}

	private static void setStartCoins()
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.COINS, INITIAL_COINS);
	}

	/// <summary>
	/// Follows the addCash rules: a result below zero stores 0 in any mode, while any other change
	/// is skipped during the tutorial.
	/// </summary>
	public static void addCoins(int Coins)
	{
		if (GetCoins() + Coins < 0)
		{
			PlayerPrefs.SetInt(PreferenceManager.SharedPreference.COINS, 0);
		}
		else if (!Constant.IS_CURRENTLY_PLAYING_TUTORIAL)
		{
			PlayerPrefs.SetInt(PreferenceManager.SharedPreference.COINS, GetCoins() + Coins);
		}
	}

	public static void SetSelectedWeapon(int selectedWeaponId)
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.SELECTED_WEAPON, selectedWeaponId);
	}

	public static int GetSelectedWeapon()
	{
		return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.SELECTED_WEAPON, 0);
	}

	public static void SetHasRatedUs()
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.HasRated, 1);
	}

	public static bool GetHasRatedUs()
	{
		return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.HasRated, 0) == 1;
	}

	/// <summary>
	/// Defaults to 5 until a value is written.
	/// </summary>
	public static int GetNextRatingLevel()
	{
		return PlayerPrefs.GetInt(AP3D_NEXT_RATEUS_LEVEL, 5);
	}

	public static void SetNextRatingLevel(int val)
	{
		PlayerPrefs.SetInt(AP3D_NEXT_RATEUS_LEVEL, val);
	}

	/// <summary>
	/// Pushes the prompt back five levels from the current value, so the default of 5 becomes 10,
	/// then 15 on the next call.
	/// </summary>
	public static void PostPonRateUs()
	{
		PlayerPrefs.SetInt(AP3D_NEXT_RATEUS_LEVEL, GetNextRatingLevel() + 5);
	}

	public static void SetHasLikedFB()
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.HasLikedFB, 1);
	}

	public static bool GetHasLikedFB()
	{
		return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.HasLikedFB, 0) == 1;
	}

	public static void incrementLevelCompleteScreenCounter()
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.LevelCompleteScreenCounter, GetLevelCompleteScreenCounter() + 1);
	}

	/// <summary>
	/// Defaults to 1, so the first increment stores 2.
	/// </summary>
	public static int GetLevelCompleteScreenCounter()
	{
		return PlayerPrefs.GetInt(PreferenceManager.SharedPreference.LevelCompleteScreenCounter, 1);
	}

	/// <summary>
	/// Linear step of (330 - 100) / 23 = 10 per upgrade; 5 upgrades give 150 and 23 give 330, and
	/// the cast truncates any fraction.
	/// </summary>
	public static int getUpgradedHealth()
	{
		return (int)(MIN_HEALTH + (MAX_HEALTH - MIN_HEALTH) / UpgradeLevels * GetUpgradeBought(getSelectedPlane(), Constant.Upgrades.Health));
	}

	/// <summary>
	/// Linear step of 1.0 / 23, about 0.0435 per upgrade, so 0 upgrades give 0.5 and 23 give 1.5.
	/// </summary>
	public static float getUpgradedRegenration()
	{
		return MIN_REGEN_PERCENTAGE + (MAX_REGEN_PERCENTAGE - MIN_REGEN_PERCENTAGE) / UpgradeLevels * GetUpgradeBought(getSelectedPlane(), Constant.Upgrades.Regeneration);
	}

	/// <summary>
	/// Step is (0.18 - 0.125) / 23, about 0.00239; it is subtracted per upgrade, so 0 upgrades give
	/// 0.18 and 23 give 0.125.
	/// </summary>
	public static float getUpgradedRateOfFire()
	{
		float step = (MIN_RATE_OF_FIRE - MAX_RATE_OF_FIRE) / UpgradeLevels;
		return MIN_RATE_OF_FIRE - step * GetUpgradeBought(getSelectedPlane(), Constant.Upgrades.FireSpeed);
	}

	/// <summary>
	/// Geometric scale, not linear: each upgrade multiplies attack by the same factor, so 0
	/// upgrades give 9 and 23 give 100.
	/// </summary>
	public static float getUpgradedAttack()
	{
		// The 23rd root of 100 / 9, about 1.11; raising it to the upgrade count gives the
		// multiplier on the minimum attack.
		float factor = Mathf.Pow(MAX_Primary_Bullet_Attack / MIN_Primary_Bullet_Attack, 1f / UpgradeLevels);
		return MIN_Primary_Bullet_Attack * Mathf.Pow(factor, GetUpgradeBought(getSelectedPlane(), Constant.Upgrades.Attack));
	}

	public static void setTutorialPlayed()
	{
		PlayerPrefs.SetInt("Tutorial", 1);
	}

	/// <summary>
	/// Reads through tutorialIntFun, whose default is 1, so an unset key also returns true.
	/// </summary>
	public static bool getHasTutorialPlayed()
	{
		return tutorialIntFun() == 1;
	}

	public static int tutorialIntFun()
	{
		return PlayerPrefs.GetInt("Tutorial", 1);
	}

	/// <summary>
	/// The stored int is cast straight to the enum; an unset key gives the enum member with value
	/// 1.
	/// </summary>
	public static Constant.PlayerPlane getSelectedPlane()
	{
		return (Constant.PlayerPlane)PlayerPrefs.GetInt(SELECTED_PLANE, 1);
	}

	public static void setSelectedPlane(Constant.PlayerPlane selectedPlane)
	{
		PlayerPrefs.SetInt(SELECTED_PLANE, (int)selectedPlane);
	}

	/// <summary>
	/// The key is the plane's enum name followed by the slot number, so Heli1 slot 2 uses "Heli12";
	/// unset slots read as the SlotEquiment value 1.
	/// </summary>
	public static Constant.SlotEquiment getSelectedSlotEquipment(Constant.PlayerPlane selectedPlane, int slotNum)
	{
		return (Constant.SlotEquiment)PlayerPrefs.GetInt(selectedPlane.ToString() + slotNum, 1);
	}

	public static void setSelectedSlotEquipment(Constant.PlayerPlane selectedPlane, int slotNum, Constant.SlotEquiment slotEquip)
	{
		PlayerPrefs.SetInt(selectedPlane.ToString() + slotNum, (int)slotEquip);
	}

	/// <summary>
	/// Heli1 is always unlocked; other planes need a 1 under the prefix plus the enum name.
	/// </summary>
	public static bool getPlaneUnlockStatus(Constant.PlayerPlane selectedPlane)
	{
		if (selectedPlane == Constant.PlayerPlane.Heli1)
		{
			return true;
		}
		return PlayerPrefs.GetInt(PLANE_UNLOCK + selectedPlane, 0) == 1;
	}

	public static void setPlaneUnlockStatus(Constant.PlayerPlane selectedPlane)
	{
		PlayerPrefs.SetInt(PLANE_UNLOCK + selectedPlane, 1);
	}

	public static void resetDayCount()
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.DAY_COUNT, 0);
	}

	/// <summary>
	/// Increments the wrapped value from getDayCount, not the raw stored one: a stored 8 reads as 1
	/// and is saved as 2.
	/// </summary>
	public static void setDayCount()
	{
		PlayerPrefs.SetInt(PreferenceManager.SharedPreference.DAY_COUNT, getDayCount() + 1);
	}

	/// <summary>
	/// Values up to 7 pass through unchanged; above 7 they wrap modulo 7, so 7 stays 7, 8 becomes 1
	/// and 14 becomes 0.
	/// </summary>
	public static int getDayCount()
	{
		int @int = PlayerPrefs.GetInt(PreferenceManager.SharedPreference.DAY_COUNT, 0);
		if (@int > 7)
		{
			@int %= 7;
		}
		return @int;
	}

	/// <summary>
	/// Saves the local time on the device at the moment of the call; getLastLoginDate reads it back
	/// as DateTime.MinValue when nothing was saved.
	/// </summary>
	public static void setLastLoginDate()
	{
		PlayerPrefs.SetString(PreferenceManager.SharedPreference.TIMESTAMP_TAG, DateTime.Now.ToString(CultureInfo.InvariantCulture));
	}

	public static DateTime getLastLoginDate()
	{
		string @string = PlayerPrefs.GetString(PreferenceManager.SharedPreference.TIMESTAMP_TAG, string.Empty);
		if (@string == string.Empty)
		{
			return DateTime.MinValue;
		}
		return DateTime.Parse(@string, CultureInfo.InvariantCulture);
	}

	public static void setGameCloseTime()
	{
		PlayerPrefs.SetString(GAME_CLOSE_TIME, DateTime.Now.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// Same empty-string handling as getPromoTimer: no saved close time gives DateTime.MinValue.
	/// </summary>
	public static DateTime getGameCloseTime()
	{
		string @string = PlayerPrefs.GetString(GAME_CLOSE_TIME, string.Empty);
		if (@string == string.Empty)
		{
			return DateTime.MinValue;
		}
		return DateTime.Parse(@string, CultureInfo.InvariantCulture);
	}

	public static void setFuelValue(float value)
	{
		PlayerPrefs.SetFloat(Fuel_VALUE_TAG, value);
	}

	public static float getFuelValue()
	{
		return PlayerPrefs.GetFloat(Fuel_VALUE_TAG, 0f);
	}

	public static int GetSelectedHelicopter()
	{
		return PlayerPrefs.GetInt(AP3D_HELICOPTERS_SELECTED, 0);
	}

	public static void SetSelectedHelicopter(int selected)
	{
		PlayerPrefs.SetInt(AP3D_HELICOPTERS_SELECTED, selected);
	}

	public static void setOneTimeChopperOfferTried()
	{
		PlayerPrefs.SetInt(ONE_TIME_OFFER_CHOPPER, 1);
	}

	/// <summary>
	/// No default is passed, so PlayerPrefs returns 0 for an unset key and the offer reads as not
	/// tried.
	/// </summary>
	public static bool getOneTimeChopperOfferTried()
	{
		return PlayerPrefs.GetInt(ONE_TIME_OFFER_CHOPPER) == 1;
	}

	public static void SetLevel(int level)
	{
		PlayerPrefs.SetInt(AP3D_CURRENT_LEVEL, level);
	}

	public static int GetLevel()
	{
		return PlayerPrefs.GetInt(AP3D_CURRENT_LEVEL, 1);
	}

	/// <summary>
	/// The purchase and unlock strings are stored and returned exactly as given; this class does
	/// not parse or check them, and only the defaults differ between families.
	/// </summary>
	public static string GetCannonBought()
	{
		return PlayerPrefs.GetString(AP3D_CANNON_BOUGHT, "1000");
	}

	public static void SetCannonBought(string buyString)
	{
		PlayerPrefs.SetString(AP3D_CANNON_BOUGHT, buyString);
	}

	public static string GetRocketBought()
	{
		return PlayerPrefs.GetString(AP3D_ROCKET_BOUGHT, "0000");
	}

	public static void SetRocketBought(string buyString)
	{
		PlayerPrefs.SetString(AP3D_ROCKET_BOUGHT, buyString);
	}

	public static string GetBombBought()
	{
		return PlayerPrefs.GetString(AP3D_BOMB_BOUGHT, "0000");
	}

	public static void SetBombBought(string buyString)
	{
		PlayerPrefs.SetString(AP3D_BOMB_BOUGHT, buyString);
	}

	/// <summary>
	/// Despite the Locked name, the key is the UNLOCKED one, and the default "1100" differs from
	/// the cannon purchase default "1000".
	/// </summary>
	public static string GetCannonLocked()
	{
		return PlayerPrefs.GetString(AP3D_CANNON_UNLOCKED, "1100");
	}

	public static void SetCannonLocked(string buyString)
	{
		PlayerPrefs.SetString(AP3D_CANNON_UNLOCKED, buyString);
	}

	public static string GetRocketLocked()
	{
		return PlayerPrefs.GetString(AP3D_ROCKET_UNLOCKED, "1100");
	}

	public static void SetRocketLocked(string buyString)
	{
		PlayerPrefs.SetString(AP3D_ROCKET_UNLOCKED, buyString);
	}

	public static string GetBombLocked()
	{
		return PlayerPrefs.GetString(AP3D_BOMB_UNLOCKED, "1100");
	}

	public static void SetBombLocked(string buyString)
	{
		PlayerPrefs.SetString(AP3D_BOMB_UNLOCKED, buyString);
	}

	public static int GetCannonSelected()
	{
		return PlayerPrefs.GetInt(AP3D_CANNON_SELECTED, 0);
	}

	public static void SetCannonSelected(int SelectedCannon)
	{
		PlayerPrefs.SetInt(AP3D_CANNON_SELECTED, SelectedCannon);
	}

	/// <summary>
	/// Bombs and rockets default to 4 when unset, while cannons default to 0.
	/// </summary>
	public static int GetBombSelected()
	{
		return PlayerPrefs.GetInt(AP3D_BOMB_SELECTED, 4);
	}

	public static void SetBombSelected(int SelectedCannon)
	{
		PlayerPrefs.SetInt(AP3D_BOMB_SELECTED, SelectedCannon);
	}

	public static int GetRocketSelected()
	{
		return PlayerPrefs.GetInt(AP3D_ROCKET_SELECTED, 4);
	}

	public static void SetRocketSelected(int SelectedCannon)
	{
		PlayerPrefs.SetInt(AP3D_ROCKET_SELECTED, SelectedCannon);
	}

	public static string GetHeliBought()
	{
		return PlayerPrefs.GetString(AP3D_HELICOPTERS_BOUGHT, "1000");
	}

	public static void SetHeliBought(string buyString)
	{
		PlayerPrefs.SetString(AP3D_HELICOPTERS_BOUGHT, buyString);
	}

	/// <summary>
	/// Only values above 45 are clamped; values below the minimum are stored unchanged.
	/// </summary>
	public static void SetYellowCannonAttack(float val)
	{
		if (val > 45f)
		{
			val = 45f;
		}
		PlayerPrefs.SetFloat(AP3D_YELLOW_CANNON_ATTACK, val);
	}

	public static float GetYellowCannonAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_YELLOW_CANNON_ATTACK, 30f);
		return @float;
	}

	public static void SetOrangeCannonAttack(float val)
	{
		if (val > 90f)
		{
			val = 90f;
		}
		PlayerPrefs.SetFloat(AP3D_ORANGE_CANNON_ATTACK, val);
	}

	public static float GetOrangeCannonAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_ORANGE_CANNON_ATTACK, 60f);
		return @float;
	}

	public static void SetRedCannonAttack(float val)
	{
		if (val > 160f)
		{
			val = 160f;
		}
		PlayerPrefs.SetFloat(AP3D_RED_CANNON_ATTACK, val);
	}

	public static float GetRedCannonAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_RED_CANNON_ATTACK, 100f);
		return @float;
	}

	public static void SetBlueCannonAttack(float val)
	{
		if (val > 300f)
		{
			val = 300f;
		}
		PlayerPrefs.SetFloat(AP3D_BLUE_CANNON_ATTACK, val);
	}

	public static float GetBlueCannonAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_BLUE_CANNON_ATTACK, 180f);
		return @float;
	}

	/// <summary>
	/// Unlike the cannon and rocket setters, the bomb setters store the value without an upper
	/// clamp.
	/// </summary>
	public static void SetSmallBombAttack(float val)
	{
		PlayerPrefs.SetFloat(AP3D_SMALL_BOMB_ATTACK, val);
	}

	public static float GetSmallBombAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_SMALL_BOMB_ATTACK, 30f);
		return @float;
	}

	public static void SetMediumBombAttack(float val)
	{
		PlayerPrefs.SetFloat(AP3D_MEDIUM_BOMB_ATTACK, val);
	}

	public static float GetMediumBombAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_MEDIUM_BOMB_ATTACK, 30f);
		return @float;
	}

	public static void SetLargeBombAttack(float val)
	{
		PlayerPrefs.SetFloat(AP3D_LARGE_BOMB_ATTACK, val);
	}

	public static float GetLargeBombAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_LARGE_BOMB_ATTACK, 30f);
		return @float;
	}

	public static void SetGiantBombAttack(float val)
	{
		PlayerPrefs.SetFloat(AP3D_GIANT_BOMB_ATTACK, val);
	}

	public static float GetGiantBombAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_GIANT_BOMB_ATTACK, 30f);
		return @float;
	}

	/// <summary>
	/// Clamps at 90, stores the value, then logs the stored value.
	/// </summary>
	public static void SetStarterRocketAttack(float val)
	{
		if (val > 90f)
		{
			val = 90f;
		}
		PlayerPrefs.SetFloat(AP3D_STARTER_ROCKET_ATTACK, val);
		Debug.Log($"Level added:{val}");
	}

	public static float GetStarterRocketAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_STARTER_ROCKET_ATTACK, 75f);
		return @float;
	}

	public static void SetIntermediateRocketAttack(float val)
	{
		if (val > 180f)
		{
			val = 180f;
		}
		PlayerPrefs.SetFloat(AP3D_INTERMEDIATE_ROCKET_ATTACK, val);
	}

	public static float GetIntermediateRocketAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_INTERMEDIATE_ROCKET_ATTACK, 150f);
		return @float;
	}

	public static void SetAdvancedRocketAttack(float val)
	{
		if (val > 360f)
		{
			val = 360f;
		}
		PlayerPrefs.SetFloat(AP3D_ADVANCED_ROCKET_ATTACK, val);
	}

	public static float GetAdvancedRocketAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_ADVANCED_ROCKET_ATTACK, 300f);
		return @float;
	}

	public static void SetExpertRocketAttack(float val)
	{
		if (val > 570f)
		{
			val = 570f;
		}
		PlayerPrefs.SetFloat(AP3D_EXPERT_ROCKET_ATTACK, val);
	}

	public static float GetExpertRocketAttack()
	{
		float @float = PlayerPrefs.GetFloat(AP3D_EXPERT_ROCKET_ATTACK, 450f);
		return @float;
	}

	/// <summary>
	/// Every slot defaults to 2 when unset.
	/// </summary>
	public static int GetSlot1Weapon()
	{
		int @int = PlayerPrefs.GetInt(AP3D_SLOT1_WEAPON, 2);
		return @int;
	}

	/// <summary>
	/// The log line says Rocket only for 0 and Bomb for any other value, including the default 2.
	/// </summary>
	public static void SetSlot1Weapon(int val)
	{
		PlayerPrefs.SetInt(AP3D_SLOT1_WEAPON, val);
		if (val == 0)
		{
			Debug.Log("Extra slot 1: Rocket");
		}
		else
		{
			Debug.Log("Extra slot 1: Bomb");
		}
	}

	public static int GetSlot2Weapon()
	{
		int @int = PlayerPrefs.GetInt(AP3D_SLOT2_WEAPON, 2);
		return @int;
	}

	public static void SetSlot2Weapon(int val)
	{
		PlayerPrefs.SetInt(AP3D_SLOT2_WEAPON, val);
		if (val == 0)
		{
			Debug.Log("Extra slot 2: Rocket");
		}
		else
		{
			Debug.Log("Extra slot 2: Bomb");
		}
	}

	public static int GetSlot3Weapon()
	{
		int @int = PlayerPrefs.GetInt(AP3D_SLOT3_WEAPON, 2);
		return @int;
	}

	public static void SetSlot3Weapon(int val)
	{
		PlayerPrefs.SetInt(AP3D_SLOT3_WEAPON, val);
		if (val == 0)
		{
			Debug.Log("Extra slot 3: Rocket");
		}
		else
		{
			Debug.Log("Extra slot 3: Bomb");
		}
	}

	public static int GetSlot4Weapon()
	{
		int @int = PlayerPrefs.GetInt(AP3D_SLOT4_WEAPON, 2);
		return @int;
	}

	public static void SetSlot4Weapon(int val)
	{
		PlayerPrefs.SetInt(AP3D_SLOT4_WEAPON, val);
		if (val == 0)
		{
			Debug.Log("Extra slot 4: Rocket");
		}
		else
		{
			Debug.Log("Extra slot 4: Bomb");
		}
	}

	/// <summary>
	/// Returns the constant 10 and reads no stored value.
	/// </summary>
	public static int Getlevelnumber()
	{
		return 10;
	}

	public static void SetSoundOn(int val)
	{
		PlayerPrefs.SetInt(AP3D_SOUND_OPTION, val);
	}

	public static int GetSoundOn()
	{
		return PlayerPrefs.GetInt(AP3D_SOUND_OPTION, 1);
	}

	public static void SetMusicOn(int val)
	{
		PlayerPrefs.SetInt(AP3D_MUSIC_OPTION, val);
	}

	public static int GetMusicOn()
	{
		return PlayerPrefs.GetInt(AP3D_MUSIC_OPTION, 1);
	}

	public static void SetNotificationOn(int val)
	{
		PlayerPrefs.SetInt(AP3D_NOTIFICATION_OPTION, val);
	}

	public static int GetNotificationOn()
	{
		return PlayerPrefs.GetInt(AP3D_NOTIFICATION_OPTION, 1);
	}

	/// <summary>
	/// A separate int key from ADS_REMOVED used by SaveIsAdsRemoved, so writing one does not change
	/// what the other getter returns.
	/// </summary>
	public static void SetAdsRemoved(int val)
	{
		PlayerPrefs.SetInt(AP3D_REMOVE_ADS_OPTION, val);
	}

	public static int GetAdsRemoved()
	{
		return PlayerPrefs.GetInt(AP3D_REMOVE_ADS_OPTION, 0);
	}

	public static void SetFacebookLiked(int val)
	{
		PlayerPrefs.SetInt(AP3D_FACEBOOK_OPTION, val);
	}

	public static int GetFacebookLiked()
	{
		return PlayerPrefs.GetInt(AP3D_FACEBOOK_OPTION, 0);
	}

	public static int GetCurrentXP()
	{
		return PlayerPrefs.GetInt(AP3D_CURRENT_XP, 0);
	}

	public static void SetCurrentXP(int val)
	{
		PlayerPrefs.SetInt(AP3D_CURRENT_XP, val);
	}

	/// <summary>
	/// Uses the current level number as an index: level 1, the default, gives 69, and any level of
	/// 15 or more falls back to the last entry, 300.
	/// </summary>
	public static int GetNextLevelUpXP()
	{
		int currentLevelNumber = GetCurrentLevelNumber();
		if (currentLevelNumber >= LevelUpXPs.Length)
		{
			return LevelUpXPs[LevelUpXPs.Length - 1];
		}
		return LevelUpXPs[currentLevelNumber];
	}

	public static void SetNextLevelUpXP(int val)
	{
		PlayerPrefs.SetInt(AP3D_NEXT_LEVEL_UP_XP, val);
	}

	public static int GetCurrentLevelNumber()
	{
		return PlayerPrefs.GetInt(AP3D_LEVEL_NUMBER, 1);
	}

	public static void SetCurrentLevelNumber(int val)
	{
		PlayerPrefs.SetInt(AP3D_LEVEL_NUMBER, val);
	}

	public static void SetJumpToLevelScreen(bool val)
	{
		if (val)
		{
			PlayerPrefs.SetInt(AP3D_JUMP_TOLEVEL_SCREEN, 1);
		}
		else
		{
			PlayerPrefs.SetInt(AP3D_JUMP_TOLEVEL_SCREEN, 0);
		}
	}

	/// <summary>
	/// Any non-zero stored value reads as true, though the setter only writes 1 or 0.
	/// </summary>
	public static bool GetJumpToLevelScreen()
	{
		int @int = PlayerPrefs.GetInt(AP3D_JUMP_TOLEVEL_SCREEN, 0);
		return @int != 0;
	}

	public static void SetTutorialComplete(int val)
	{
		PlayerPrefs.SetInt(AP3D_TUTORIAL_COMPLETE, val);
	}

	public static int GetTutorialComplete()
	{
		return PlayerPrefs.GetInt(AP3D_TUTORIAL_COMPLETE, 0);
	}

	public static void SetGamePlayTutorialComplete(int val)
	{
		PlayerPrefs.SetInt(AP3D_GAMEPLAY_TUTORIAL_COMPLETE, val);
	}

	public static int GetGamePlayTutorialComplete()
	{
		return PlayerPrefs.GetInt(AP3D_GAMEPLAY_TUTORIAL_COMPLETE, 0);
	}

	public static void SetWorkshopTutorialComplete(int val)
	{
		PlayerPrefs.SetInt(AP3D_WORKSHOP_TUTORIAL_COMPLETE, val);
	}

	public static int GetWorkshopTutorialComplete()
	{
		return PlayerPrefs.GetInt(AP3D_WORKSHOP_TUTORIAL_COMPLETE, 0);
	}

	public static void SetGodMode(int GodMode)
	{
		PlayerPrefs.SetInt(AP3D_GOD_MODE, GodMode);
	}

	public static int GetGodMode()
	{
		return PlayerPrefs.GetInt(AP3D_GOD_MODE, 0);
	}

	public static int GetIsFirstLaunch()
	{
		return PlayerPrefs.GetInt(AP3D_FIRST_LAUNCH, 1);
	}

	public static void SetIsFirstLaunch(int val)
	{
		PlayerPrefs.SetInt(AP3D_FIRST_LAUNCH, val);
	}

	/// <summary>
	/// The caller supplies the whole key with no prefix added, so callers must keep their ids
	/// distinct from every other key in this class.
	/// </summary>
	public static void SetOneTimeOfferExhausted(string preferenceId, int val)
	{
		PlayerPrefs.SetInt(preferenceId, val);
	}

	public static int GetOneTimeOfferExhausted(string preferenceId)
	{
		return PlayerPrefs.GetInt(preferenceId, 0);
	}

	/// <summary>
	/// One key per level, for example "AP3D_GOLD_RECORD-7" for level 7; an unset level reads 0.
	/// </summary>
	public static void SetHasAwardedGold(int level, int val)
	{
		PlayerPrefs.SetInt(AP3D_GOLD_RECORD_PREFIX + level, val);
	}

	public static int GetHasAwardedGold(int level)
	{
		return PlayerPrefs.GetInt(AP3D_GOLD_RECORD_PREFIX + level, 0);
	}

	/// <summary>
	/// Uses the literal key "IsTutorialOver", separate from the other tutorial keys in this class.
	/// </summary>
	public static int GetIsTutorialOver()
	{
		return PlayerPrefs.GetInt("IsTutorialOver", 0);
	}

	public static void SetIsTutorialOver(int val)
	{
		PlayerPrefs.SetInt("IsTutorialOver", val);
	}
}
