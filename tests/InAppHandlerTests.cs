/*
 * Checks how InAppHandler turns purchase calls into balances, events and failures. Each test
 * creates a ServerCallHandler and sets Billing.Paid off or on, with a running server or an unused
 * port. It then makes purchases and calls Pump so that waiting request callbacks fire. Finally it
 * compares stored cash, coins and the ad flag with what the CashPurchased and PurchaseFailed
 * handlers recorded. The handlers are added per instance and removed in Dispose before the base
 * cleanup, so a static event never feeds a finished test's lists.
 */
using System.Collections.Generic;
using Xunit;
using S = ServerConstants.ResponceStatusCodes;

public class InAppHandlerTests : TestBase
{
	/// <summary>
	/// Amounts passed with each CashPurchased event, in order of arrival.
	/// </summary>
	readonly List<int> cashEvents = new List<int>();
	readonly List<InAppHandler.Currency> failures = new List<InAppHandler.Currency>();

	public InAppHandlerTests()
	{
		// The events are static, so these subscriptions outlive the instance unless Dispose
		// removes them.
		InAppHandler.CashPurchased += cashEvents.Add;
		InAppHandler.PurchaseFailed += failures.Add;
	}

	public override void Dispose()
	{
		// Removing the same method groups matches the delegates added in the constructor, because
		// delegates compare by target and method.
		InAppHandler.CashPurchased -= cashEvents.Add;
		InAppHandler.PurchaseFailed -= failures.Add;
		base.Dispose();
	}

	[Fact]
	public void UnpaidPurchasesCreditNothingAndShortfallsReportTheCurrency()
	{
		StartServer();
		Handler();
		InAppHandler.Purchase_Cash1();
		InAppHandler.Purchase_AdRemoval();
		// Asking for 300 gold with 25 in hand is a shortfall, and the test expects exactly one
		// PurchaseFailed carrying GOLD.
		InAppHandler.PurchaseCurrency(300, InAppHandler.Currency.GOLD);
		Pump();
		// 1200 cash and 25 coins are the seeded first-read values, so the two unpaid purchases
		// credited nothing.
		Assert.Equal(1200, PreferenceManager.GetCash());
		Assert.Equal(25, PreferenceManager.GetCoins());
		Assert.False(PreferenceManager.getIsAdsRemoved());
		Assert.Empty(cashEvents);
		Assert.Equal(new[] { InAppHandler.Currency.GOLD }, failures);
	}

	[Fact]
	public void PaidPurchasesAreVerifiedThenCredited()
	{
		StartServer();
		Handler();
		// From here Billing reports every purchase as paid, so each purchase goes on to server
		// verification.
		Billing.Paid = true;
		InAppHandler.Purchase_Cash2();
		InAppHandler.PurchaseCurrency(40, InAppHandler.Currency.GOLD);
		InAppHandler.Purchase_AdRemoval();
		// Cash is still 1200 before Pump, because crediting waits for the verification answer,
		// which arrives only as frames run.
		Assert.Equal(1200, PreferenceManager.GetCash());
		Pump();
		// 1200 + 2500 from the second cash pack gives 3700, and the single CashPurchased event
		// carries the 2500.
		Assert.Equal(3700, PreferenceManager.GetCash());
		Assert.Equal(new[] { 2500 }, cashEvents);
		// 25 coins + 40 gold bought = 65.
		Assert.Equal(65, PreferenceManager.GetCoins());
		Assert.True(PreferenceManager.getIsAdsRemoved());
		Assert.Empty(failures);
	}

	[Fact]
	public void TheServerRefusesARepeatedOrderAndAForgedSignature()
	{
		StartServer();
		var handler = Handler();
		Billing.Paid = true;
		string data = null, signature = null, fresh = null;
		// Two purchases of the same product give two order data strings. The first is kept with
		// its signature; the second keeps only its data, to pair with a signature that does not
		// match it.
		Billing.Purchase("cash_pack_3", (paid, d, s) => (data, signature) = (d, s));
		Billing.Purchase("cash_pack_3", (paid, d, s) => fresh = d);
		var answers = new List<(S, string)>();
		// The first submission succeeds. Resubmitting the same order, and sending the second order
		// with the signature AAAA, are both expected back as NoResponce with the timed-out message
		// rather than a distinct refusal.
		ServerCallHandler.VerifyInappPurchase(handler, data, signature, (s, m, sku) => answers.Add((s, m)));
		ServerCallHandler.VerifyInappPurchase(handler, data, signature, (s, m, sku) => answers.Add((s, m)));
		ServerCallHandler.VerifyInappPurchase(handler, fresh, "AAAA", (s, m, sku) => answers.Add((s, m)));
		Pump();
		Assert.Equal(new[] { (S.Success, "Purchase verified: cash_pack_3"), (S.NoResponce, ServerConstants.Responce_ServerTimedOut),
			(S.NoResponce, ServerConstants.Responce_ServerTimedOut) }, answers);
	}

	[Fact]
	public void APaidPurchaseTheServerDoesNotConfirmCreditsNothing()
	{
		// Nothing listens on the configured port, so verification never confirms. Paid purchases
		// must then leave cash and coins at their seeded values and raise neither event.
		PointAtNoServer();
		Handler();
		Billing.Paid = true;
		InAppHandler.Purchase_Cash2();
		InAppHandler.PurchaseCurrency(40, InAppHandler.Currency.GOLD);
		Pump();
		Assert.Equal((1200, 25), (PreferenceManager.GetCash(), PreferenceManager.GetCoins()));
		Assert.Empty(cashEvents);
		Assert.Empty(failures);
	}
}
