/*
 * Shop handler for secondary consumables: shows owned bomb, coin bomb and shield counts and
 * charges the player when a purchase button is pressed. Shields are paid in cash and other weapons
 * in coins; after a purchase the arsenal's cash and coin display is redrawn. When the balance is
 * short, an in-app screen slides in instead, and its UpdateCashAndCoins event calls back here so
 * balances redraw after currency is bought.
 */
using UnityEngine;

public class ConsumableHandler : MonoBehaviour
{
    public TextMesh BombsCount;
    public TextMesh ShieldCount;
    public TextMesh coinBombsCount;

    public ArsenalHandler arsenalHandler;
    public GameObject sheildSprite;

    public GameObject inAppScreen;
    public Vector3 inAppScreenLocalPostion;

    public GameObject refillPopup;
	
    void Start()
    {
        // Labels are filled from stored counts once at start; BuyWeapon repeats the same refresh
        // after each purchase.
        BombsCount.text = PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.Bomb).ToString();
        coinBombsCount.text = PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.CoinBomb).ToString();
        int shieldCount = PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.Shield);
        ShieldCount.text = shieldCount.ToString();
        // The shield sprite is shown only while at least one shield is owned.
        if (shieldCount > 0)
            sheildSprite.SetActive(true);
        else
            sheildSprite.SetActive(false);

    }
   

    // Update is called once per frame
    void Update()
    {

    }


    public void BuyWeapon(Constant.Player_Secondary_Weapon_Type weapon)
    {
        // The cost is column 1 of the weapon's row in WeaponsDetail, whose row index is the enum
        // value minus one; for example, an enum value of 2 reads row 1. Shield is checked against
        // cash, every other weapon against coins.
        if (((weapon == Constant.Player_Secondary_Weapon_Type.Shield) && (PreferenceManager.GetCash() >= System.Convert.ToInt32(SecondarySelectionHandler.WeaponsDetail[System.Convert.ToInt32(weapon) - 1, 1]))) || ((weapon != Constant.Player_Secondary_Weapon_Type.Shield) && (PreferenceManager.GetCoins() >= System.Convert.ToInt32(SecondarySelectionHandler.WeaponsDetail[System.Convert.ToInt32(weapon) - 1, 1]))))
        {
            if (weapon == Constant.Player_Secondary_Weapon_Type.Shield)
            {
                PreferenceManager.addCash(-System.Convert.ToInt32(SecondarySelectionHandler.WeaponsDetail[System.Convert.ToInt32(weapon) - 1, 1]));
            }
            else
            {
                PreferenceManager.addCoins(-System.Convert.ToInt32(SecondarySelectionHandler.WeaponsDetail[System.Convert.ToInt32(weapon) - 1, 1]));
            }
            PreferenceManager.SetWeaponBought(weapon, 1);
            BombsCount.text = PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.Bomb).ToString();
            coinBombsCount.text = PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.CoinBomb).ToString();
            int shieldCount = PreferenceManager.GetWeaponBought(Constant.Player_Secondary_Weapon_Type.Shield);
            ShieldCount.text = shieldCount.ToString();
            if (shieldCount > 0)
                sheildSprite.SetActive(true);
            else
                sheildSprite.SetActive(false);
            // Both currencies are redrawn even though only one of them changed.
            arsenalHandler.updateCash();
            arsenalHandler.updateCoins();
        }
        else
        {
            bringInAppScreen();
        }
    }

    public void onBombPurchasePressed()
    {
        BuyWeapon(Constant.Player_Secondary_Weapon_Type.Bomb);
    }

    public void onCoinBombPurchasePressed()
    {
        BuyWeapon(Constant.Player_Secondary_Weapon_Type.CoinBomb);
    }

    public void onShieldPurchasePressed()
    {
        BuyWeapon(Constant.Player_Secondary_Weapon_Type.Shield);
    }

    private void bringInAppScreen()
    {

        // Subscribing here lets the arsenal balances redraw when the in-app screen reports a
        // currency change.
        inAppScreen.GetComponent<InAppScreenHandler>().UpdateCashAndCoins += new System.Action(updateCashAndCoins);
        // The screen starts 500 units left of its stored local position and is tweened there over
        // 0.5 seconds, with easeOutBack overshooting slightly before it settles.
        inAppScreen.transform.localPosition = new Vector3(inAppScreenLocalPostion.x - 500, inAppScreenLocalPostion.y, inAppScreenLocalPostion.z);
        inAppScreen.SetActive(true);
        LeanTween.moveLocal(inAppScreen, inAppScreenLocalPostion, 0.5f).setEase( LeanTweenType.easeOutBack);
    }

    private void updateCashAndCoins()
    {
        arsenalHandler.updateCash();
        arsenalHandler.updateCoins();
    }
   
    private void onRefillPressed()
    {
        // A refill is offered only while fuel is below 1; otherwise nothing happens, and the popup
        // stays open.
        if (FuelManager.FuelPercentage < 1)
        {
            // A refill costs a fixed 1000 cash; without enough, the popup closes and the in-app
            // screen opens instead.
            if (PreferenceManager.GetCash() >= 1000)
            {
                PreferenceManager.addCash(-1000);
                refillPopup.SetActive(false);
                FuelManager.FillFuel();
                arsenalHandler.updateCash();
            }
            else
            {
                refillPopup.SetActive(false);
                bringInAppScreen();
            }
        }
    }
	
}
