/*
 * Checks PlayerPreferenceManager's reading of the strings and values kept by PreferenceManager.
 * These are one character per cannon or rocket, with 1 meaning bought or locked, and the lock
 * string chosen by workshop option. It also covers attack steps that stop at a cap and XP that
 * carries over through several level-ups.
 */
using Xunit;
using P = PlayerPreferenceManager;
using C = WorkshopUIManager.CannonType;
using R = WorkshopUIManager.RocketType;
using B = WorkshopUIManager.BombType;
using O = WorkshopUIManager.WorkshopOption;

public class PlayerPreferenceManagerTests : TestBase
{
	[Fact]
	public void BoughtReadsOneAndLockedReadsZeroPerCharacter()
	{
		Assert.True(P.IsCannonBought(C.YELLOW));
		Assert.False(P.IsCannonBought(C.ORANGE));
		Assert.False(P.IsCannonLocked(C.ORANGE));
		Assert.True(P.IsCannonLocked(C.RED));
		P.SetRocketBought(R.ADVANCED);
		// ADVANCED is the third rocket, so its mark is the third of four characters.
		Assert.Equal("0010", PreferenceManager.GetRocketBought());
		Assert.True(P.IsRocketBought(R.ADVANCED));
		Assert.False(P.IsRocketBought(R.EXPERT));
	}

	[Fact]
	public void LockStringFollowsTheOption()
	{
		PreferenceManager.SetCannonLocked("1110");
		PreferenceManager.SetRocketLocked("1000");
		PreferenceManager.SetBombLocked("1111");
		Assert.Equal("1110", P.GetLockString(O.CANNON));
		Assert.Equal("1000", P.GetLockString(O.ROCKET));
		Assert.Equal("1111", P.GetLockString(O.BOMB));
		// Extra slots have no lock string, so an empty string comes back.
		Assert.Equal("", P.GetLockString(O.EXTRA_SLOT));
	}

	[Fact]
	public void ThreeAttackStepsReachTheCapExceptForBombs()
	{
		Assert.Equal(0f, P.GetPercentageCannonAttack(C.BLUE));
		P.IncreaseCannonAttack(C.BLUE);
		P.IncreaseRocketAttack(R.EXPERT);
		// One step lifts BLUE to 220 and its percentage to 1/3, so three steps take it to 1.
		Assert.Equal(220f, P.GetCannonAttack(C.BLUE), 3);
		Assert.Equal(1 / 3f, P.GetPercentageCannonAttack(C.BLUE), 3);
		Assert.Equal(490f, P.GetRocketAttack(R.EXPERT), 3);
		for (int i = 0; i < 3; i++)
		{
			P.IncreaseCannonAttack(C.BLUE);
			P.IncreaseRocketAttack(R.EXPERT);
		}
		for (int i = 0; i < 4; i++)
			P.IncreaseBombAttack(B.LARGE);
		// After four steps BLUE stays at 300 and EXPERT at 570, so the fourth step adds nothing.
		Assert.Equal(300f, P.GetCannonAttack(C.BLUE), 3);
		Assert.Equal(1f, P.GetPercentageCannonAttack(C.BLUE), 3);
		Assert.Equal(570f, P.GetRocketAttack(R.EXPERT), 3);
		Assert.Equal(1f, P.GetPercentageRocketAttack(R.EXPERT), 3);
		// Bombs follow their own rule: four steps on LARGE read 50.
		Assert.Equal(50f, PreferenceManager.GetLargeBombAttack(), 3);
		// The untouched yellow cannon still reads 30.
		Assert.Equal(30f, P.GetCannonAttack(C.YELLOW));
	}

	[Fact]
	public void XPCarriesOverThroughSeveralLevels()
	{
		// 69 is the XP for level 1 and 282 the XP for level 2, so the player lands on level 3 with
		// 10 left. Total XP becomes 361 + 5 = 366.
		P.IncrementCurrentXP(69 + 282 + 10);
		Assert.Equal(3, PreferenceManager.GetCurrentLevelNumber());
		Assert.Equal(10, PreferenceManager.GetCurrentXP());
		P.IncrementCurrentXP(5);
		Assert.Equal(3, PreferenceManager.GetCurrentLevelNumber());
		Assert.Equal(15, PreferenceManager.GetCurrentXP());
		Assert.Equal(366, PreferenceManager.GetTotalXP());
	}
}
