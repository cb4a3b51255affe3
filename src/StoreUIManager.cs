using UnityEngine;

/// <summary>
/// The helicopter store: per helicopter, its bought mark or its buy button.
/// </summary>
public class StoreUIManager : UIManagerComponent {

	public enum StoreHeliType
	{
		LITTLEBIRD,
		KAWASAKI,
		HIND,
		APACHE
	}

	// Indexed by StoreHeliType.
	public GameObject[] boughtMarks;
	public GameObject[] buyButtons;

	// Gold prices, the PRICE of WorkshopUIManager's HeliAttributeDictionary; LITTLEBIRD is owned from the start.
	private static readonly int[] HeliPrices = { 0, 100, 500, 750 };

	// Weapon lock strings by helicopter, as WorkshopUIManager.ResolveCannons draws the cannon locks:
	// RED (index 2) opens on Hind and Apache, BLUE (index 3) on Apache.
	private static readonly string[] HeliLocks = { "1100", "1100", "1110", "1111" };

	public static bool AllHelisBought()
	{
		for(int i = 0; i < 4; i++)
			if(!PlayerPreferenceManager.IsHeliBought((StoreHeliType)i))
				return false;
		return true;
	}

	public override void OnAppear()
	{
		UpdateAttributes();
	}

	/// <summary>
	/// Buys a helicopter with gold and selects it; an owned one is only selected. With too little
	/// gold the shortfall is requested as BuyCannon does, and KAWASAKI starts the one-time offer.
	/// </summary>
	public void BuyHeli(StoreHeliType type)
	{
		if(PlayerPreferenceManager.IsHeliBought(type))
		{
			SelectHeli(type);
			return;
		}
		int price = HeliPrices[(int)type];
		if(PlayerPreferenceManager.GetGold() < price)
		{
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Fail");
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"IAPStore");
			InAppHandler.PurchaseCurrency(price - PlayerPreferenceManager.GetGold(), InAppHandler.Currency.GOLD);
			if(type == StoreHeliType.KAWASAKI && !PlayerPreferenceManager.getOneTimeChopperOfferTried())
			{
				// The offer's deadline is UIManager.promoTimer's default: 12 hours from now.
				PreferenceManager.setOneTimeChopperOfferTried();
				PreferenceManager.setPromoTimer(System.DateTime.Now.AddSeconds(43200));
				FindObjectOfType<UIManager>().SetPromoButton();
			}
			return;
		}
		PlayerPreferenceManager.AddGold(-1 * price);
		PlayerPreferenceManager.SetHeliBought(type);
		SelectHeli(type);
		UpdateAttributes();
		FindObjectOfType<UIManager>().SetPromoButton();
		if (PreferenceManager.AllBoughtAndUpgraded())
		{
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_HEROIC");
		}
	}

	/// <summary>
	/// Selects an owned helicopter and sets the cannon, rocket and bomb lock strings by it.
	/// </summary>
	public void SelectHeli(StoreHeliType type)
	{
		if(!PlayerPreferenceManager.IsHeliBought(type))
			return;
		PreferenceManager.SetSelectedHelicopter((int)type);
		PreferenceManager.SetCannonLocked(HeliLocks[(int)type]);
		PreferenceManager.SetRocketLocked(HeliLocks[(int)type]);
		PreferenceManager.SetBombLocked(HeliLocks[(int)type]);
	}

	public void UpdateAttributes()
	{
		for(int i = 0; i < boughtMarks.Length; i++)
		{
			bool bought = PlayerPreferenceManager.IsHeliBought((StoreHeliType)i);
			boughtMarks[i].SetActive(bought);
			buyButtons[i].SetActive(!bought);
		}
	}
}
