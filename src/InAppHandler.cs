/*
 * Every purchase path goes through Buy. Buy asks Billing to charge a store item, and an unpaid
 * result runs an optional failure action. A paid result is sent to ServerCallHandler for
 * verification, and the credit action runs only when the server answers with Success. Cash credits
 * also raise CashPurchased after the saved total is updated.
 */
using System;
using UnityEngine;

/// <summary>
/// In-app purchases: the store's billing, checked with the server before anything is credited.
/// </summary>
public static class InAppHandler {

	public enum Currency { CASH, GOLD }

	public static event Action<int> CashPurchased;
	public static event Action<Currency> PurchaseFailed;

	private static bool initialized;

	public static void initialize()
	{
		// A second call does nothing.
		if (initialized)
			return;
		initialized = true;
		Debug.Log("InApp: initialized");
	}

	public static void Purchase_Cash1() { BuyCash("cash_pack_1", 1000); }
	public static void Purchase_Cash2() { BuyCash("cash_pack_2", 2500); }
	public static void Purchase_Cash3() { BuyCash("cash_pack_3", 6000); }
	public static void Purchase_Cash4() { BuyCash("cash_pack_4", 15000); }
	public static void Purchase_Cash5() { BuyCash("cash_pack_5", 40000); }

	public static void Purchase_AdRemoval()
	{
		Buy("remove_ads", PreferenceManager.SaveIsAdsRemoved, null);
	}

	/// <summary>
	/// Buys the shortfall; an unpaid purchase raises PurchaseFailed for that currency.
	/// </summary>
	public static void PurchaseCurrency(int amount, Currency currency)
	{
		Action credit;
		// Chooses what to credit: cash, which goes through AddCash and raises CashPurchased, or
		// coins added to the saved total directly.
		if (currency == Currency.CASH)
			credit = () => AddCash(amount);
		else
			credit = () => PreferenceManager.addCoins(amount);
		// The store item is built from the currency and the amount, so 500 in CASH buys "cash_500"
		// and 500 in GOLD buys "gold_500".
		Buy((currency == Currency.CASH ? "cash_" : "gold_") + amount, credit, () =>
		{
			if (PurchaseFailed != null)
				PurchaseFailed(currency);
		});
	}

	private static void BuyCash(string sku, int amount)
	{
		Buy(sku, () => AddCash(amount), null);
	}

	private static void AddCash(int amount)
	{
		PreferenceManager.addCash(amount);
		// The event is raised only after the new cash is saved.
		if (CashPurchased != null)
			CashPurchased(amount);
	}

	private static void Buy(string sku, Action credit, Action unpaid)
	{
		Debug.Log("InApp: buying " + sku);
		Billing.Purchase(sku, (paid, purchaseData, signature) =>
		{
			if (!paid)
			{
				Debug.Log("InApp: " + sku + " not paid, nothing credited");
				// The failure action is optional, and the fixed packs pass none.
				if (unpaid != null)
					unpaid();
				return;
			}
			ServerCallHandler.VerifyInappPurchase(UnityEngine.Object.FindObjectOfType<ServerCallHandler>(), purchaseData, signature, (status, message, productId) =>
			{
				Debug.Log("InApp: " + sku + " verification " + status + ": " + message);
				// Any status other than Success is only logged, so nothing is credited.
				if (status == ServerConstants.ResponceStatusCodes.Success)
					credit();
			});
		});
	}
}
