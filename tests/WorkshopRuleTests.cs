/*
 * Checks the workshop's rules per selected helicopter, the HEROIC achievement on the step that
 * completes the set, the cost of an upgrade already at its cap, and how weapons are rebuilt on the
 * helicopter view. OpenWorkshop starts MainMenu and goes to the workshop before running the given
 * commands, and Heroic searches the log for the achievement line.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The workshop's rules: limits per helicopter, the upgrade caps, the set achievement and the weapon preview.</summary>
public class WorkshopRuleTests : TestBase
{
	bool Heroic => Log.ToString().Contains("Social: achievement ACHIEVEMENT_ID_HEROIC");

	void OpenWorkshop(params string[] then)
	{
		Scenes.Start("MainMenu");
		Do(new[] { "send UI GotoWorkshop", "wait 1" }.Concat(then).ToArray());
	}

	/// <summary>
	/// By helicopter index: RED needs 2 or 3 and BLUE needs 3. Bombs are enabled from 1, and extra
	/// slots number 0, 2, 2 and 4.
	/// </summary>
	[Theory]
	[InlineData(0, false, false, 0)]
	[InlineData(1, false, false, 2)]
	[InlineData(2, true, false, 2)]
	[InlineData(3, true, true, 4)]
	public void RedCannonBlueCannonBombsAndExtraSlotsDependOnTheHelicopter(int heli, bool red, bool blue, int slots)
	{
		PreferenceManager.SetSelectedHelicopter(heli);
		OpenWorkshop("send Workshop SetCannon RED");
		// When a cannon cannot be bought, BuyProblem shows the requirement; a wrong button state
		// or a wrong text both fail the pair.
		Assert.Equal((red, red ? "" : "Requires APACHE/\nHIND"), (On("CannonBuyButton"), On("BuyProblem") ? Text("BuyProblem") : ""));
		Do("send Workshop SetCannon BLUE");
		Assert.Equal((blue, blue ? "" : "Requires APACHE"), (On("CannonBuyButton"), On("BuyProblem") ? Text("BuyProblem") : ""));
		Assert.Equal((heli > 0, heli == 0), (On("BombButton"), On("BombButtonDisabled")));
		Assert.Equal((slots > 0, slots == 0), (On("ExtraSlotsButton"), On("ExtraSlotsButtonDisabled")));
		Do("send Workshop SelectOption EXTRA_SLOT");
		// Counts how many of the four slot objects are shown.
		Assert.Equal(slots, Enumerable.Range(0, 4).Count(i => On("SlotObjects" + i)));
	}

	/// <summary>
	/// Commands for one step of each weapon, split on ';' and run through Do.
	/// </summary>
	static readonly Dictionary<string, string> Steps = new Dictionary<string, string>
	{
		["cannon"] = "send Workshop SetCannon YELLOW;send Workshop Upgradecannon",
		["rocket"] = "send Workshop SelectOption ROCKET;send Workshop SetRocket EXPERT;send Workshop UpgradeRocket",
		["bomb"] = "send Workshop SelectOption BOMB;send Workshop SetBomb SMALL;send Workshop BuyBomb",
	};

	/// <summary>Not while one weapon is short of its cap (the limits are the caps), and at once on the step that completes the set.</summary>
	[Theory]
	[InlineData("bomb", "cannon")]
	[InlineData("cannon", "rocket")]
	[InlineData("rocket", "bomb")]
	public void HeroicUnlocksOnTheUpgradeOrPurchaseThatCompletesTheSet(string first, string last)
	{
		// Every helicopter and bomb is owned and every attack is set to 1000, above each cap, so
		// only the two weapons lowered below are short.
		PreferenceManager.SetHeliBought("1111");
		PreferenceManager.SetBombBought("1111");
		foreach (var cap in new System.Action<float>[] { PreferenceManager.SetYellowCannonAttack, PreferenceManager.SetOrangeCannonAttack, PreferenceManager.SetRedCannonAttack,
			PreferenceManager.SetBlueCannonAttack, PreferenceManager.SetStarterRocketAttack, PreferenceManager.SetIntermediateRocketAttack,
			PreferenceManager.SetAdvancedRocketAttack, PreferenceManager.SetExpertRocketAttack })
			cap(1000);
		PreferenceManager.SetWorkshopTutorialComplete(1);
		PreferenceManager.addCash(100);
		PreferenceManager.addCoins(100);
		foreach (string missing in new[] { first, last })
		{
			// The yellow cannon at 40 and the expert rocket at 530 are below their caps, and the
			// first bomb is unbought; one step of each completes it.
			if (missing == "cannon") PreferenceManager.SetYellowCannonAttack(40);
			if (missing == "rocket") PreferenceManager.SetExpertRocketAttack(530);
			if (missing == "bomb") PreferenceManager.SetBombBought("0111");
		}
		// After the first missing weapon is completed, HEROIC must not be logged while the other
		// is still short.
		OpenWorkshop(Steps[first].Split(';'));
		Assert.False(Heroic);
		Do(Steps[last].Split(';'));
		Assert.True(Heroic);
	}

	[Fact]
	public void AnUpgradeAtTheCapCostsNoCash()
	{
		// The yellow cannon at 45 and the starter rocket at 90 are at their caps, so both upgrades
		// leave cash at 1200.
		PreferenceManager.SetYellowCannonAttack(45);
		PreferenceManager.SetStarterRocketAttack(90);
		PreferenceManager.SetWorkshopTutorialComplete(1);
		OpenWorkshop("send Workshop Upgradecannon", "send Workshop SelectOption ROCKET", "send Workshop SetRocket STARTER", "send Workshop UpgradeRocket");
		Assert.Equal(1200, PreferenceManager.GetCash());
	}

	[Fact]
	public void HeliViewRebuildsKeepOnlyTheLiveWeaponsEachScaledAsItsSlot()
	{
		PlayerPreferenceManager.SetSelectedRocket(WorkshopUIManager.RocketType.STARTER);
		Scenes.Start("MainMenu");
		var heli = Commands.Find("LittleBird").transform;
		// The helicopter is scaled by 2 and each slot to a distinct scale from 0.25 to 1, so each
		// weapon can be matched to its own slot.
		heli.localScale = new Vector3(2, 2, 2);
		for (int i = 0; i < 4; i++)
			Commands.Find("LittleBird_RegularSlot" + i).transform.localScale = Vector3.one * (i + 1) / 4;
		Do("send UI GotoWorkshop", "wait 1");
		var weapons = Commands.Find("Workshop").GetComponent<WorkshopUIManager>().DynamicWeapons;
		// Both the rebuild after a short wait and an explicit HeliView rebuild are checked the
		// same way.
		foreach (string rebuild in new[] { "wait 0.1", "send Workshop HeliView LITTLEBIRD" })
		{
			Do(rebuild);
			Assert.Equal(4, heli.childCount);
			for (int i = 0; i < 4; i++)
				Assert.Equal(Commands.Find("LittleBird_RegularSlot" + i).transform.localScale, heli.GetChild(i).localScale);
			// Count(w => w) uses Unity's object test, so destroyed entries are not counted; equal
			// counts mean no destroyed weapon is left in the list.
			Assert.Equal(4, weapons.Count(w => w));
			Assert.Equal(4, weapons.Count);
		}
	}
}
