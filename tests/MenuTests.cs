/*
 * Drives the MainMenu scene with send, key and wait commands through Do, reading visibility with
 * On and labels with Text. Each test seeds preferences before Scenes.Start, since the values must
 * be in place when the scene starts. It then checks screen navigation, the promo countdown,
 * purchase screens, consumables, level selection and the store against the stored currencies.
 * Unpaid offers are expected to log a line and change nothing. One test starts the server and sets
 * Billing.Paid to see a verified credit reach the screen.
 */
using System;
using System.Linq;
using EngineHost;
using Xunit;

/// <summary>The MainMenu scene's screens, purchases, arsenal and store.</summary>
public class MenuTests : TestBase
{
	[Fact]
	public void MenuNavigationJumpsOnceOpensEachScreenGoesBackAndQuits()
	{
		// With the workshop tutorial done and the jump flag set, the menu opens straight on Levels
		// and clears the flag, so the jump happens only once.
		PreferenceManager.SetWorkshopTutorialComplete(1);
		PreferenceManager.SetJumpToLevelScreen(true);
		Scenes.Start("MainMenu");
		Do("wait 1");
		Assert.True(On("Levels") && On("Topbar") && !On("MainMenu"));
		Assert.False(PreferenceManager.GetJumpToLevelScreen());
		// The three ways back are used in turn by i % 3, so across the loop each is exercised on
		// several screens.
		string[] backs = { "send BackButton Press", "key Escape", "key Space" };
		var screens = new[] { ("GotoWorkshop", "Workshop"), ("GotoStore", "Store"), ("GotoLevelSelection", "Levels"), ("ShowOptions", "Options"),
			("GotoCashPurchase", "InAppScreen"), ("GotoCoinPurchase", "CoinPurchase"), ("ShowEnergyWarning", "EnergyRefill"), ("ShowAchievement", "Achievements") };
		string shown = "Levels";
		for (int i = 0; i < screens.Length; i++)
		{
			Do(backs[i % 3], "wait 1");
			// The second argument names the current screen in a failure message.
			Assert.True(On("MainMenu") && !On(shown) && !On("BackButton"), shown);
			Do("send UI " + screens[i].Item1, "wait 1");
			shown = screens[i].Item2;
			Assert.True(On(shown) && On("BackButton") && !On("MainMenu"), shown);
		}
		// Escape on a sub-screen returns to the menu; only a further Escape on the menu itself
		// requests quitting.
		Do("key Escape", "wait 1");
		Assert.True(On("MainMenu") && !Engine.QuitRequested);
		Do("key Escape");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void PromoButtonCountsDownThenHidesAndRefreshesTheStore()
	{
		// The one-time offer is marked tried and no deadline is stored, so the promo stays hidden
		// at start.
		PreferenceManager.setOneTimeChopperOfferTried();
		Scenes.Start("MainMenu");
		Assert.False(On("PromoButton") || On("PromoSticker")); // no deadline ahead
		// The deadline is 5.5 seconds ahead, so after 1.2 seconds the countdown reads 2 to 4
		// seconds, allowing for frame timing.
		PreferenceManager.setPromoTimer(DateTime.Now.AddSeconds(5.5));
		Do("send UI SetPromoButton", "wait 1.2");
		Assert.True(On("PromoButton") && On("PromoLabel") && On("PromoSticker"));
		Assert.Matches("^00:00:0[2-4]$", Text("Countdown"));
		Do("send PromoButton Press", "wait 1");
		Assert.True(On("Store"));
		Commands.Find("buyButtons1").SetActive(false); // set apart by hand, so the store's refresh at zero shows
		// Four more seconds pass the deadline, after which the button, label and sticker are all
		// hidden.
		Do("wait 4", "send BackButton Press", "wait 1");
		Assert.True(On("MainMenu") && !On("PromoButton") && !On("PromoLabel") && !On("PromoSticker"));
		Assert.True(Commands.Find("buyButtons1").activeSelf);
	}

	[Fact]
	public void ShortOfMoneyOpensThePurchaseScreenOfThatCurrencyAndUnlocksNothing()
	{
		// 1200 - 1190 leaves 10 cash, with 25 coins; that is too little for an orange cannon or a
		// cannon upgrade.
		PreferenceManager.addCash(-1190);
		Scenes.Start("MainMenu");
		Do("send UI GotoWorkshop", "wait 1", "send Workshop SetCannon ORANGE", "send Workshop BuyCannon", "wait 1");
		Assert.True(On("CoinPurchase") && !On("Workshop"));
		Do("send UI GotoWorkshop", "wait 1", "send Workshop Upgradecannon", "wait 1");
		Assert.True(On("InAppScreen") && !On("Workshop"));
		// Each shortfall starts buying the pack named in the log and grants no upgrade.
		Assert.Contains("InApp: buying gold_25", Log.ToString());
		Assert.Contains("InApp: buying cash_20", Log.ToString());
		Assert.DoesNotContain("FIRST_UPGRADE", Log.ToString());
		Assert.Equal((10, 25), (PreferenceManager.GetCash(), PreferenceManager.GetCoins()));
	}

	[Fact]
	public void InAppScreenBillsOffersTradesCashForCoinsAndCloses()
	{
		// Coins start at 0, so the coin label later shows only what the trade adds.
		PreferenceManager.addCoins(-25);
		Scenes.Start("MainMenu");
		Do("send Arsenal onBombPurchasePressed", "wait 1");
		Assert.True(On("InAppScreen"));
		Assert.Equal("1200", Text("CurrentCash"));
		Do("send Offer1 Press", "send Offer2 Press", "send Offer3 Press", "send Offer4 Press", "send Offer5 Press", "send RemoveAds Press");
		// Offers 1 to 5 and RemoveAds, pressed while unpaid, give six lines ending "not paid,
		// nothing credited".
		Assert.Equal(6, Log.ToString().Split('\n').Count(l => l.EndsWith("not paid, nothing credited")));
		Assert.Equal(1200, PreferenceManager.GetCash());
		Assert.False(PreferenceManager.getIsAdsRemoved());
		// Offer8 trades cash for coins in game: 1200 - 100 = 1100 cash and 0 + 1000 coins, shown
		// on both cash labels.
		Do("send Offer8 Press");
		Assert.Equal(("1100", "1100", "1000"), (Text("CurrentCash"), Text("Cash"), Text("Coins")));
		Do("send InAppBack Press");
		Assert.False(On("InAppScreen"));
		// The shield takes 250 cash, so reopening the screen shows 1100 - 250 = 850.
		Do("send Arsenal onShieldPurchasePressed", "send UI GotoCashPurchase", "wait 1");
		Assert.Equal("850", Text("CurrentCash"));
	}

	[Fact]
	public void APaidOfferIsVerifiedThenCreditedOnTheScreen()
	{
		StartServer();
		Billing.Paid = true;
		Scenes.Start("MainMenu");
		// With the server running and Billing paid, the 0.1 second wait lets the verify answer
		// arrive and the label update: 1200 + 2500 = 3700.
		Do("send UI GotoCashPurchase", "wait 1", "send Offer2 Press", "wait 0.1");
		Assert.Equal("3700", Text("CurrentCash"));
		Assert.Equal(3700, PreferenceManager.GetCash());
	}

	[Fact]
	public void ConsumablesSpendTheirCurrencyRefillFuelAndSlideInThePurchaseScreen()
	{
		// 1500 cash and 25 coins pay for a shield, a fuel refill, a bomb and a coin bomb. Together
		// they leave 250 cash and 0 coins, and each count goes from 1 to 2.
		PreferenceManager.addCash(300);
		Scenes.Start("MainMenu");
		Assert.Equal(("1", "1", "1"), (Text("Bombs"), Text("CoinBombs"), Text("Shields")));
		Do("send Arsenal onShieldPurchasePressed", "send RefillButton Press", "send Arsenal onBombPurchasePressed", "send Arsenal onCoinBombPurchasePressed");
		Assert.Equal(("2", "2", "2", "0", "250"), (Text("Bombs"), Text("CoinBombs"), Text("Shields"), Text("Coins"), Text("Cash")));
		Assert.Equal(1f, FuelManager.FuelPercentage);
		Assert.False(On("RefillPopup") || On("InAppScreen"));
		// Now short of cash, another bomb press slides in the InAppScreen instead, and the count
		// stays at 2.
		Do("send Arsenal onBombPurchasePressed", "wait 1");
		Assert.True(On("InAppScreen"));
		Assert.Equal("2", Text("Bombs"));
	}

	[Fact]
	public void LevelScreenScrollsShowsLocksAndStartsAnUnlockedLevel()
	{
		// With level 3 reached, levels 4 and 5 show locks and the content is scrolled to x = -300.
		PreferenceManager.SetLevel(3);
		Scenes.Start("MainMenu");
		Do("send LevelSelectionButton Press", "wait 1");
		Assert.Equal(-300f, Commands.Find("LevelContent").transform.localPosition.x);
		Assert.Equal(new[] { false, false, false, true, true }, Enumerable.Range(1, 5).Select(i => On("Lock" + i)));
		// Pressing locked level 4 stays on Levels; unlocked level 3 starts the game with
		// CURRENT_LVL set to 3.
		Do("send Levels OnLevelPressed 4", "wait 0.1");
		Assert.True(On("Levels"));
		Do("send Levels OnLevelPressed 3", "wait 0.1");
		Assert.True(On("Boss"));
		Assert.Equal(3, Constant.CURRENT_LVL);
	}

	[Fact]
	public void StoreStartsTheOfferShortOfGoldThenBuysAndSelectsHelicoptersTheWorkshopFollows()
	{
		Scenes.Start("MainMenu");
		// Buying KAWASAKI with 25 coins falls short, so it opens CoinPurchase for gold_75 and
		// turns the promo button on.
		Do("send UI GotoStore", "wait 1", "send Store BuyHeli KAWASAKI", "wait 1");
		Assert.True(On("CoinPurchase") && Commands.Find("PromoButton").activeSelf);
		Assert.Contains("InApp: buying gold_75", Log.ToString());
		// Offer8Selected supplies the coins for the buys that follow; the 3 second wait lets the
		// offer countdown tick.
		Do("send InAppScreen Offer8Selected", "send UI GotoStore", "wait 1", "send Store BuyHeli HIND", "wait 3");
		Assert.Matches("^11:59:5[56]$", Text("Countdown")); // the offer counts on, once a second
		Do("send Store BuyHeli KAWASAKI", "send UI GotoWorkshop", "wait 1");
		// Owning KAWASAKI enables bombs and extra slots in the workshop and hides the promo
		// button.
		Assert.True(On("Kawasaki") && On("BombButton") && On("ExtraSlotsButton") && !Commands.Find("PromoButton").activeSelf);
		Do("send UI GotoStore", "wait 1", "send Store BuyHeli HIND", "send Store SelectHeli APACHE", "send UI GotoWorkshop", "wait 1");
		Do("send Workshop SetCannon RED", "send Workshop BuyCannon");
		// The workshop still shows Hind after SelectHeli APACHE, and the red cannon is equipped.
		Assert.True(On("Hind") && On("CannonEquipTexts2"));
		// 25 + 1000 coins, less KAWASAKI, HIND and the red cannon, leaves 325.
		Assert.Equal(325, PreferenceManager.GetCoins());
	}
}
