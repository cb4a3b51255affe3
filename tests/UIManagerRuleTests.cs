/*
 * Checks two UIManager rules: the promo label shows hours, and Back from a purchase screen returns
 * to the Pause or result screen it was opened over.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>UIManager's rules: the promo label's hours and the back path over Pause and FailComplete.</summary>
public class UIManagerRuleTests : TestBase
{
	[Fact]
	public void PromoCountdownShowsHours()
	{
		PreferenceManager.setOneTimeChopperOfferTried();
		// 3727.5 seconds is 1 h 2 min 7.5 s, so after the 1.1 second wait the label reads 01:02:04
		// to 01:02:06.
		PreferenceManager.setPromoTimer(DateTime.Now.AddSeconds(3727.5));
		Scenes.Start("MainMenu");
		Do("wait 1.1");
		Assert.Matches("^01:02:0[4-6]$", Text("Countdown"));
	}

	[Fact]
	public void BackFromAPurchaseScreenOpenedOverPauseReturnsToPauseOncePerKeyPress()
	{
		PreferenceManager.SetWorkshopTutorialComplete(1);
		Scenes.Start("SceneEp1");
		Do("wait 3", "send PauseButton Press", "wait 1", "send ShopButton Press", "wait 1");
		Assert.True(On("InAppScreen"));
		// While the purchase screen is on, Pause sits out of view at y = 1000. It is back at 0
		// after one Escape, with time still stopped.
		Assert.Equal(1000f, Commands.Find("Pause").transform.localPosition.y);
		Do("key Escape", "wait 2");
		Assert.False(On("InAppScreen"));
		Assert.Equal(0f, Commands.Find("Pause").transform.localPosition.y);
		Assert.True(Time.timeScale == 0 && Constant.IsShowingPause);
	}

	[Fact]
	public void BackFromAPurchaseScreenOpenedOverTheResultReturnsToItWithoutPayingAgain()
	{
		Scenes.Start("SceneEp1");
		// The result adds its cash and coins once. Going to the purchase screen and back must not
		// add them again, leaving 1200 + 800 = 2000 and 25 + 5 = 30.
		Do("send UI GotoFailComplete 500 200 100 50 30 5 800 FAIL", "wait 1", "send UI GotoCashPurchase", "wait 1");
		Assert.True(On("InAppScreen") && !On("FailComplete"));
		Do("send BackButton Press", "wait 1");
		Assert.True(On("FailComplete") && On("failTitle") && !On("InAppScreen") && !On("BackButton"));
		Assert.Equal((2000, 30), (PreferenceManager.GetCash(), PreferenceManager.GetCoins()));
	}
}
