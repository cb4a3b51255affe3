/*
 * Drives a currency shop screen: it shows the stored cash balance in currentCurrency, starts cash
 * purchases through InAppHandler, and trades cash for coins locally. The balance is re-read from
 * PreferenceManager on Start, on every enable, and after each cash purchase that InAppHandler
 * reports while the screen is enabled.
 */
using System;
using UnityEngine;

public class InAppScreenHandler : MonoBehaviour
{
    private const int BUY_COINS_COST_IN_CASH = 100;
    private const int COINS_FOR_CASH = 1000;

    public TextMesh currentCurrency;


    public event Action UpdateCashAndCoins;

    private void Start()
    {
        InAppHandler.initialize();
        reloadCash();
    }

    void OnEnable()
    {
        InAppHandler.CashPurchased += updateCash;
        reloadCash();
    }

    /// <summary>
    /// This also clears every UpdateCashAndCoins subscriber, so listeners must subscribe again
    /// after each re-enable.
    /// </summary>
    void OnDisable()
    {
        InAppHandler.CashPurchased -= updateCash;
        UpdateCashAndCoins = null;
    }

    void updateCash(int c)
    {
        print("cash bought" + c);
        reloadCash();
    }

    void reloadCash()
    {
        currentCurrency.text = PreferenceManager.GetCash().ToString();
    }

    private void AdStatus(bool status)
    {
        print("Ad Status = " + status);
    }

    void Offer1Selected()
    {
        InAppHandler.Purchase_Cash1();
    }

    void Offer2Selected()
    {
        InAppHandler.Purchase_Cash2();
    }

    void Offer3Selected()
    {
        InAppHandler.Purchase_Cash3();
    }

    void Offer4Selected()
    {
        InAppHandler.Purchase_Cash4();
    }

    void Offer5Selected()
    {
        InAppHandler.Purchase_Cash5();
    }

    void Offer6Selected()
    {
    }

    void Offer7Selected()
    {
    }


    void removeAdsSelected()
    {
        InAppHandler.Purchase_AdRemoval();
    }

    /// <summary>
    /// Trades 100 cash for 1000 coins only when the balance covers the cost. For example, 250 cash
    /// becomes 150 cash plus 1000 coins, while 99 cash changes nothing and raises no event.
    /// </summary>
    void Offer8Selected()
    {

        if (PreferenceManager.GetCash() >= BUY_COINS_COST_IN_CASH)
        {
            PreferenceManager.addCash(-BUY_COINS_COST_IN_CASH);
            PreferenceManager.addCoins(COINS_FOR_CASH);
            reloadCash();
            if (UpdateCashAndCoins != null)
                UpdateCashAndCoins();
        }
    }

    void resetAds()
    {
    }


    /// <summary>
    /// Deactivating the object runs OnDisable, which unsubscribes from purchases and drops
    /// listeners.
    /// </summary>
    void BackButtonPressed()
    {
        gameObject.SetActive(false);
    }
}
