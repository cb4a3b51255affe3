/*
 * Checks PreferenceManager's stored values on a fresh save. It covers the seeded currencies and
 * their floor at zero, and the tutorial freeze on currency changes. It also checks the add-only
 * upgrade counts and the curves read from them, weapon counts, the XP table past its end, the day
 * counter, and dates written under one culture and read under another.
 */
using System;
using System.Globalization;
using Xunit;
using W = Constant.Player_Secondary_Weapon_Type;
using U = Constant.Upgrades;

public class PreferenceManagerTests : TestBase
{
	[Fact]
	public void CurrenciesSeedOnFirstReadAndClampAtZero()
	{
		// The first reads seed 1200 cash and 25 coins.
		Assert.Equal(1200, PreferenceManager.GetCash());
		Assert.Equal(25, PreferenceManager.GetCoins());
		PreferenceManager.addCash(-200);
		PreferenceManager.addCoins(10);
		Assert.Equal(1000, PreferenceManager.GetCash());
		Assert.Equal(35, PreferenceManager.GetCoins());
		// 1000 - 1001 and 35 - 36 would go negative, so both clamp to 0.
		PreferenceManager.addCash(-1001);
		PreferenceManager.addCoins(-36);
		Assert.Equal(0, PreferenceManager.GetCash());
		Assert.Equal(0, PreferenceManager.GetCoins());
	}

	[Fact]
	public void TutorialFreezesCurrenciesButStillClamps()
	{
		// During the tutorial, gains and small losses leave balances unchanged, yet a loss larger
		// than the balance still sets it to 0.
		Constant.IS_CURRENTLY_PLAYING_TUTORIAL = true;
		PreferenceManager.addCash(500);
		PreferenceManager.addCash(-100);
		PreferenceManager.addCoins(50);
		Assert.Equal(1200, PreferenceManager.GetCash());
		Assert.Equal(25, PreferenceManager.GetCoins());
		PreferenceManager.addCash(-1300);
		PreferenceManager.addCoins(-30);
		Assert.Equal(0, PreferenceManager.GetCash());
		Assert.Equal(0, PreferenceManager.GetCoins());
	}

	[Fact]
	public void UpgradesCapAt23WithoutPartialStep()
	{
		// 22 + 2 would pass 23, so the second call is dropped whole rather than clipped. 22 + 1
		// reaches 23, and a further 1 is dropped.
		PreferenceManager.SetUpgradeBought(Constant.PlayerPlane.Heli1, U.Health, 22);
		PreferenceManager.SetUpgradeBought(Constant.PlayerPlane.Heli1, U.Health, 2);
		Assert.Equal(22, PreferenceManager.GetUpgradeBought(Constant.PlayerPlane.Heli1, U.Health));
		PreferenceManager.SetUpgradeBought(Constant.PlayerPlane.Heli1, U.Health, 1);
		PreferenceManager.SetUpgradeBought(Constant.PlayerPlane.Heli1, U.Health, 1);
		Assert.Equal(23, PreferenceManager.GetUpgradeBought(Constant.PlayerPlane.Heli1, U.Health));
	}

	[Fact]
	public void UpgradeCurvesRunFromMinAtZeroToMaxAt23()
	{
		Assert.Equal(100, PreferenceManager.getUpgradedHealth());
		Assert.Equal(0.5f, PreferenceManager.getUpgradedRegenration(), 4);
		Assert.Equal(0.18f, PreferenceManager.getUpgradedRateOfFire(), 4);
		Assert.Equal(9f, PreferenceManager.getUpgradedAttack(), 3);
		PreferenceManager.SetUpgradeBought(Constant.PlayerPlane.Heli1, U.Attack, 10);
		// The attack curve is geometric: min × (max/min)^(n/23), here 9 × (100/9)^(10/23), about
		// 25.6.
		Assert.Equal(9 * Math.Pow(100 / 9.0, 10 / 23.0), PreferenceManager.getUpgradedAttack(), 2);
		// Adds what each upgrade lacks to reach 23, since the setter adds rather than replaces.
		foreach (U u in Enum.GetValues<U>())
			PreferenceManager.SetUpgradeBought(Constant.PlayerPlane.Heli1, u, 23 - PreferenceManager.GetUpgradeBought(Constant.PlayerPlane.Heli1, u));
		// At 23 each curve reaches its far end; rate of fire goes down from 0.18 to 0.125.
		Assert.Equal(330, PreferenceManager.getUpgradedHealth());
		Assert.Equal(1.5f, PreferenceManager.getUpgradedRegenration(), 4);
		Assert.Equal(0.125f, PreferenceManager.getUpgradedRateOfFire(), 4);
		Assert.Equal(100f, PreferenceManager.getUpgradedAttack(), 2);
	}

	[Fact]
	public void WeaponCountsStartAtOneAndPurchasesAdd()
	{
		Assert.Equal(1, PreferenceManager.GetWeaponBought(W.Bomb));
		Assert.Equal(1, PreferenceManager.GetWeaponBought(W.CoinBomb));
		Assert.Equal(1, PreferenceManager.GetWeaponBought(W.Shield));
		// SetWeaponBought adds: 1 + 3 + 2 = 6, and only the shield count changes.
		PreferenceManager.SetWeaponBought(W.Shield, 3);
		PreferenceManager.SetWeaponBought(W.Shield, 2);
		Assert.Equal(6, PreferenceManager.GetWeaponBought(W.Shield));
		Assert.Equal(1, PreferenceManager.GetWeaponBought(W.Bomb));
	}

	[Fact]
	public void NextLevelUpXPReadsTheTableAndKeepsItsLastEntryPastTheEnd()
	{
		Assert.Equal(69, PreferenceManager.GetNextLevelUpXP());
		// Level 14's table entry is 300, and level 15, past the end, reuses it.
		PreferenceManager.SetCurrentLevelNumber(14);
		Assert.Equal(300, PreferenceManager.GetNextLevelUpXP());
		PreferenceManager.SetCurrentLevelNumber(15);
		Assert.Equal(300, PreferenceManager.GetNextLevelUpXP());
	}

	[Fact]
	public void DayCountWrapsAfterSeven()
	{
		// Seven calls count from 1 to 7, and the eighth wraps back to 1.
		for (int i = 0; i < 7; i++)
			PreferenceManager.setDayCount();
		Assert.Equal(7, PreferenceManager.getDayCount());
		PreferenceManager.setDayCount();
		Assert.Equal(1, PreferenceManager.getDayCount());
		PreferenceManager.setDayCount();
		Assert.Equal(2, PreferenceManager.getDayCount());
		PreferenceManager.resetDayCount();
		Assert.Equal(0, PreferenceManager.getDayCount());
	}

	[Fact]
	public void MissingDatesReadAsMinValueAndSavedDatesSurviveALanguageChange()
	{
		// Dates never saved read as DateTime.MinValue.
		Assert.Equal(DateTime.MinValue, PreferenceManager.getPromoTimer());
		Assert.Equal(DateTime.MinValue, PreferenceManager.getLastLoginDate());
		Assert.Equal(DateTime.MinValue, PreferenceManager.getGameCloseTime());
		var t = new DateTime(2031, 5, 17, 13, 45, 12);
		PreferenceManager.setPromoTimer(t);
		Assert.Equal(t, PreferenceManager.getPromoTimer());
		// saved under one device language, read under another
		var culture = CultureInfo.CurrentCulture;
		try
		{
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			PreferenceManager.setPromoTimer(t);
			PreferenceManager.setLastLoginDate();
			// Written under en-US and read under de-DE, both dates must come back unchanged. The
			// login date, set to now, must be within 2 seconds.
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			Assert.Equal(t, PreferenceManager.getPromoTimer());
			Assert.InRange((DateTime.Now - PreferenceManager.getLastLoginDate()).TotalSeconds, 0, 2);
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}
}
