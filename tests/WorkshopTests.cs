/*
 * Drives the MainMenu scene through the TestBase helpers (Scenes, Commands, Do, On, Text, Log) and
 * checks the workshop's panels, stored preferences, coin and cash balances and the weapons spawned
 * under the chosen helicopter. Most tests set preferences through PreferenceManager or its alias P
 * before the scene starts, so the workshop reads them when it opens. OpenWorkshop gives most tests
 * the same start: load the scene, go to the workshop, wait, then run the test's own commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using P = PlayerPreferenceManager;
using S = WorkshopUIManager.SlotType;
using X = WorkshopUIManager.ExtraSlot;

/// <summary>The workshop of the MainMenu scene, opened and used as the user does.</summary>
public class WorkshopTests : TestBase
{
	/// <summary>The names of the weapons shown on that helicopter.</summary>
	static string[] Weapons(string heli) =>
		Enumerable.Range(0, Commands.Find(heli).transform.childCount).Select(i => Commands.Find(heli).transform.GetChild(i).name).ToArray();

	/// <summary>
	/// The extra commands run in the same Do call after the one-second wait, so messages such as
	/// SelectOption reach a workshop that is already open.
	/// </summary>
	void OpenWorkshop(params string[] then)
	{
		Scenes.Start("MainMenu");
		Do(new[] { "send UI GotoWorkshop", "wait 1" }.Concat(then).ToArray());
	}

	[Fact]
	public void WorkshopOpensOnTheCannonTabWithTheHelicopterItsWeaponsAndItsTabs()
	{
		// Index 2 selects the Hind: of LittleBird, Kawasaki, Hind and Apache, only the third is
		// expected to be shown.
		PreferenceManager.SetSelectedHelicopter(2);
		P.SetRocketBought(WorkshopUIManager.RocketType.STARTER);
		P.SetSelectedRocket(WorkshopUIManager.RocketType.STARTER);
		P.SetSelectedBomb(WorkshopUIManager.BombType.SMALL);
		P.SetExtraSlot(S.SLOT1, X.ROCKET);
		P.SetExtraSlot(S.SLOT2, X.BOMB);
		Scenes.Start("MainMenu");
		string[] slots = { "Hind_RegularSlot0", "Hind_RegularSlot1", "Hind_RegularSlot2", "Hind_RegularSlot3", "Hind_MissleExtraSlot0", "Hind_BombExtraSlot1" };
		// Each slot is moved to its own position, (0,5,0), (10,5,0) and so on, so the position
		// check below proves each weapon sits on its own slot, in slot order.
		for (int i = 0; i < slots.Length; i++)
			Commands.Find(slots[i]).transform.localPosition = new Vector3(i * 10, 5, 0);
		Do("send UI GotoWorkshop", "wait 1");
		Assert.True(On("CannonInfoPanel") && On("CannonSelectionPanel") && On("Cannon1") && !On("RocketInfoPanel"));
		Assert.Equal(new[] { false, false, true, false }, new[] { "LittleBird", "Kawasaki", "Hind", "Apache" }.Select(On));
		var hind = Commands.Find("Hind").transform;
		// The first five slots are the four regular slots plus extra slot 0, which is set to
		// ROCKET, so they expect Rocket1 clones. The sixth slot is extra slot 1, which is set to
		// BOMB, so it expects a Bomb1 clone.
		Assert.Equal(slots.Select((s, i) => (i < 5 ? "Rocket1(Clone)" : "Bomb1(Clone)", Commands.Find(s).transform.position)),
			Enumerable.Range(0, hind.childCount).Select(i => (hind.GetChild(i).name, hind.GetChild(i).position)));
		Assert.True(On("ExtraSlotsButton") && !On("ExtraSlotsButtonDisabled") && On("BombButton") && !On("BombButtonDisabled"));
	}

	[Fact]
	public void CannonIsBoughtWithGoldEquippedAndUpgradedWithCashToItsCap()
	{
		// Buying is paid with coins and upgrading with cash, as the separate GetCoins and GetCash
		// checks show.
		PreferenceManager.addCoins(175);
		OpenWorkshop();
		Assert.True(On("CannonEquipTexts0") && !On("CannonLocks1") && On("CannonLocks2") && On("CannonLocks3"));
		Do("send Workshop SetCannon ORANGE");
		Assert.True(On("CannonBuyPanel") && On("CannonBuyButton") && !On("CannonupgradePanel"));
		Do("send Workshop BuyCannon");
		Assert.Equal(150, PreferenceManager.GetCoins());
		Assert.True(On("CannonupgradePanel") && On("CannonEquipTexts1") && !On("CannonEquipTexts0"));
		Assert.Equal(WorkshopUIManager.CannonType.ORANGE, P.GetSelectedCannon());
		// Three upgrades reach the cap. After that, UpgradeProblem replaces the upgrade button.
		Do("send Workshop Upgradecannon", "send Workshop Upgradecannon", "send Workshop Upgradecannon");
		Assert.Equal(("90", 1020), (Text("CannonAttack2"), PreferenceManager.GetCash()));
		Assert.True(On("UpgradeProblem") && !On("CannonUpgradeButton"));
		Assert.Equal("No Further Upgrades!", Text("UpgradeProblem"));
	}

	[Fact]
	public void TutorialGivesTheStarterPackFreeThenUpgradesItAndPasses()
	{
		// No coins are granted here, so the purchase below relies on the tutorial's free starter
		// pack.
		OpenWorkshop("send Workshop SelectOption ROCKET");
		Assert.True(On("RocketInfoPanel") && On("RocketPods1") && On("StarterPackHint") && !On("GoldIncrementHint"));
		Do("send Workshop SetRocket STARTER");
		Assert.True(On("GoldIncrementHint") && !On("StarterPackHint") && On("RocketBuyPanel"));
		Do("send Workshop BuyRocket", "wait 0.1");
		Assert.True(On("UpgradeStarterPackHint") && On("RocketupgradePanel") && On("RocketEquipTexts0"));
		Assert.Equal(25, PreferenceManager.GetCoins());
		// No helicopter is selected in this test, and the LittleBird is expected to carry four
		// starter rockets.
		Assert.Equal(Enumerable.Repeat("Rocket1(Clone)", 4), Weapons("LittleBird"));
		Do("send Workshop UpgradeRocket");
		Assert.True(On("LevelOneHint") && !On("UpgradeStarterPackHint"));
		Assert.Equal(("80", 1050), (Text("RocketAttack2"), PreferenceManager.GetCash()));
		Assert.True(P.GetHasBeenThroughWorkshopTutorial());
	}

	[Fact]
	public void BombIsBoughtTurningTheExtraSlotsIntoBombsEquippedAndUpgraded()
	{
		PreferenceManager.SetSelectedHelicopter(1);
		PreferenceManager.addCoins(175);
		// Index 1 selects the Kawasaki, whose two weapons are checked after the purchase.
		OpenWorkshop("send Workshop SelectOption BOMB", "send Workshop SetBomb MEDIUM");
		Assert.True(On("BombInfoPanel") && On("Bombs1") && On("BombBuyPanel"));
		Assert.Equal("Medium Bomb", Text("BombName1"));
		Do("send Workshop BuyBomb", "wait 0.1");
		Assert.Equal(110, PreferenceManager.GetCoins());
		// Buying a bomb sets every extra slot to BOMB, not just one slot.
		Assert.All(new[] { S.SLOT1, S.SLOT2, S.SLOT3, S.SLOT4 }, s => Assert.Equal(X.BOMB, P.GetExtraSlot(s)));
		Assert.True(On("BombupgradePanel") && On("BombEquipTexts1"));
		Assert.Equal(new[] { "Bomb2(Clone)", "Bomb2(Clone)" }, Weapons("Kawasaki"));
		Do("send Workshop UpgradeBomb");
		Assert.Equal(35f, PreferenceManager.GetMediumBombAttack());
	}

	[Fact]
	public void ExtraSlotGetsABombInPlaceOfItsRocket()
	{
		PreferenceManager.SetSelectedHelicopter(3);
		P.SetSelectedRocket(WorkshopUIManager.RocketType.STARTER);
		P.SetSelectedBomb(WorkshopUIManager.BombType.SMALL);
		// Every extra slot starts as a rocket, so only the slot changed below should differ.
		foreach (S s in new[] { S.SLOT1, S.SLOT2, S.SLOT3, S.SLOT4 })
			P.SetExtraSlot(s, X.ROCKET);
		// SLOT2 lights SlotSelected1 because the highlight objects are counted from zero.
		OpenWorkshop("send Workshop SelectOption EXTRA_SLOT", "send Workshop SelectSlot SLOT2");
		Assert.Equal(new Vector3(400, -300, 0), Commands.Find("PlayButton").transform.localPosition);
		Assert.True(On("SlotSelected1") && !On("SlotSelected0") && On("RocketTab") && On("BombTab") && On("RocketEquipText") && !On("BombEquipText"));
		Do("send Workshop SelectRocketBomb BOMB", "wait 0.1");
		Assert.Equal(X.BOMB, P.GetExtraSlot(S.SLOT2));
		Assert.True(On("BombEquipText") && !On("RocketEquipText"));
		// The Apache has eight weapons, and the sixth is the bomb. The extra slots come after the
		// four regular slots, so SLOT2 lands at index 5.
		Assert.Equal(new[] { "Rocket1(Clone)", "Rocket1(Clone)", "Rocket1(Clone)", "Rocket1(Clone)", "Rocket1(Clone)", "Bomb1(Clone)", "Rocket1(Clone)", "Rocket1(Clone)" }, Weapons("Apache"));
	}

	[Fact]
	public void AchievementsUnlockForTheCannonSetTheFirstUpgradeAndTheCap()
	{
		PreferenceManager.SetSelectedHelicopter(3);
		// These bought and locked strings are set so that buying BLUE completes the cannon set and
		// unlocks ACHIEVEMENT_ID_CANNONS.
		PreferenceManager.SetCannonBought("1110");
		PreferenceManager.SetCannonLocked("1111");
		PreferenceManager.addCoins(275);
		OpenWorkshop("send Workshop SetCannon BLUE", "send Workshop BuyCannon", "send Workshop Upgradecannon");
		Assert.Contains("Social: achievement ACHIEVEMENT_ID_CANNONS 100", Log.ToString());
		Assert.Contains("Social: achievement ACHIEVEMENT_ID_FIRST_UPGRADE 100", Log.ToString());
		Assert.DoesNotContain("Social: achievement ACHIEVEMENT_ID_LEGENDARY", Log.ToString());
		// Two more upgrades bring the total to three, the cap seen in the cannon test, and
		// reaching it reports LEGENDARY.
		Do("send Workshop Upgradecannon", "send Workshop Upgradecannon");
		Assert.Contains("Social: achievement ACHIEVEMENT_ID_LEGENDARY 100", Log.ToString());
	}
}
