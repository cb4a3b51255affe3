/*
 * Switches menu and in-game panels. Each Goto or Show method hides the panel named by Current
 * through DisappearCurrent, shows its own panels and records the new Current. Previous remembers
 * Pause or FailComplete when a purchase or energy screen is opened over them, so GotoMainMenu, the
 * back action, can return there in gameplay scenes. In the main-menu scene, where MainMenu is
 * assigned, GotoMainMenu instead returns to the main menu or level screen. Update maps Escape and
 * Space to quitting or back presses, a coroutine counts down a one-time helicopter offer, and
 * failed purchases redirect to the matching buy screen.
 */
using UnityEngine;
using System;
using System.Collections;

public class UIManager : MonoBehaviour {

	public AppearDisappearScript MainMenu;
	public AppearDisappearScript Background;
	public AppearDisappearScript CashPurchaseView;
	public AppearDisappearScript CoinPurchaseView;
	public AppearDisappearScript EnergyRefillDialog;
	public AppearDisappearScript OptionsDialog;
	public AppearDisappearScript AchievementScreen;
	public AppearDisappearScript StoreScreen;
	public AppearDisappearScript WorkshopScreen;
	public AppearDisappearScript Topbar;
	public AppearDisappearScript LevelScreen;
	public AppearDisappearScript FailComplete;
	public AppearDisappearScript Pause;
	public FailCompleteUIManager _FailCompleteUIManager;
	public GameObject promoButton;
	public GameObject promoSticker;
	public GameObject label;
	private int promoTimer = 43200; // 12 hours in terms of seconds
	
	/// <summary>
	/// Consulted only while the main menu is current; when true, Escape and Space do nothing there.
	/// </summary>
	public bool IgnoreInput;
	
	/// <summary>
	/// The panel DisappearCurrent will hide next. Every navigation method sets it after showing its
	/// panel, or the following transition would leave the old panel on screen.
	/// </summary>
	private Screen Current = Screen.None;
	/// <summary>
	/// Set only by the purchase and energy screens when they are opened from Pause or FailComplete,
	/// and reset to None whenever Pause or FailComplete is shown again.
	/// </summary>
	private Screen Previous = Screen.None;
	
	private enum Screen
	{
		MainMenu,
		Background,
		CashPurchaseView,
		CoinPurchaseView,
		EnergyRefillDialog,
		OptionsDialog,
		AchievementScreen,
		StoreScreen,
		WorkshopScreen,
		Topbar,
		LevelScreen,
		None,
		FailComplete,
		Pause
	}
	
	// Use this for initialization
	void Start () {
		
		// Time.timeScale persists across scene loads and GotoFailComplete changes it, so each
		// scene starts at normal speed.
		Time.timeScale = 1;
		
		if(MainMenu != null)
		{
			// An assigned MainMenu marks the main-menu scene. The topbar is shown before
			// GotoMainMenu hides its back button.
			ShowTopbar();
		}
		
		// If it's the main menu scene
		if(MainMenu != null)
		{
			GotoMainMenu();
		}
		
		SetPromoButton();
	}
	
	public void SetPromoButton()
	{
		// Seconds from now to the stored deadline; a deadline already passed (or never stored)
		// gives zero or less, which hides the button.
		promoTimer = (int)(PreferenceManager.getPromoTimer() - System.DateTime.Now).TotalSeconds;
		// The offer shows only when it has been tried, the KAWASAKI helicopter is not owned and
		// time remains.
		if(PlayerPreferenceManager.getOneTimeChopperOfferTried() && !PlayerPreferenceManager.IsHeliBought(StoreUIManager.StoreHeliType.KAWASAKI) && promoTimer > 0)
		{
			if(promoButton != null)
			{
				promoButton.GetComponent<tk2dButton>().targetObject = gameObject;
				promoButton.SetActive (true);
				// label is used without a null check whenever promoButton is set, so both must be
				// assigned together.
				label.SetActive (true);
			}
			if(promoSticker != null)
				promoSticker.SetActive(true);
			// Started by name so that StopCoroutine("timer") can stop a running one first, and the
			// else branch can stop it.
			StopCoroutine("timer");
			StartCoroutine("timer");
		}
		else
		{
			if(promoButton != null)
			{
				promoButton.GetComponent<tk2dButton>().targetObject = gameObject;
				promoButton.SetActive (false);
				label.SetActive (false);
			}
			if(promoSticker != null)
				promoSticker.SetActive(false);
			StopCoroutine("timer");
		}
	}
	
	IEnumerator timer()
	{
		while(true)
		{
			yield return new WaitForSeconds(1f);
			// Counts down locally from the value SetPromoButton computed. WaitForSeconds uses
			// scaled time, so the count stalls while Time.timeScale is 0 and can lag the stored
			// deadline until SetPromoButton runs again.
			promoTimer--;
			int timeRemaining = promoTimer;
			// 3725 seconds gives hours 1, min 2, sec 5 and the label reads "01:02:05".
			int hours = timeRemaining / 3600;
			timeRemaining = timeRemaining % 3600;
			int min = (timeRemaining) / 60;
			int sec = (timeRemaining ) % 60;
			
			if (promoButton != null)
			{
				promoButton.GetComponentInChildren<TextMesh>().text = hours.ToString ("D2")+ ":"+ min.ToString ("D2")+ ":"+ sec.ToString ("D2");
			}
			
			// At zero, a StoreUIManager in the scene, if any, refreshes its attributes, the offer
			// is hidden and the loop ends.
			if(promoTimer <= 0 )
			{
				StoreUIManager storeUImanager = FindObjectOfType <StoreUIManager>();
				if(storeUImanager != null)
					storeUImanager.UpdateAttributes();
				if(promoButton != null)
				{
					promoButton.SetActive(false);
					label.SetActive(false);
				}
				if(promoSticker != null)
					promoSticker.SetActive(false);
				break;
			}
		}
	}
	// Update is called once per frame
	void Update () 
	{
			// On the main menu, Escape or Space quits the application once the workshop tutorial
			// is done and input is not ignored.
			if(Current == Screen.MainMenu)
			{
				if (IgnoreInput)
					return;
				if ((Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Space)))
					{
						if(PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial()){
							if(Current == Screen.MainMenu)
							{
								Application.Quit();
							}
							GotoMainMenu();
							return;
						}
					}
			}
			else if(Current!=UIManager.Screen.FailComplete)
			{
				// On any screen but FailComplete, a back key is forwarded to the topbar back
				// button when there is no NewCameraController, as in menu scenes, or when its
				// level has started.
				if ((Input.GetKeyDown(KeyCode.Escape)) || Input.GetKeyDown(KeyCode.Space))
				{
					if(PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial()){
						if(FindObjectOfType<NewCameraController>() == null)
						{
							Topbar.GetComponentInChildren<TopbarCallbacks>().OnBackButtonPressed();
							return;
						}
						else
						{
							if(FindObjectOfType<NewCameraController>().LevelStarted)
							{
								Topbar.GetComponentInChildren<TopbarCallbacks>().OnBackButtonPressed();
								return;
							}
						}
					}
				}
			}
		

			
		// Reached when the block above did not return. While the game timescale is normal and a
		// PauseScript exists, a back key is forwarded under the same camera rule, without the
		// tutorial check.
		if(Constant.GAME_TIMESCALE == 1f)
		{
			if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Space)) 
			{
				PauseScript ps = FindObjectOfType <PauseScript>();
				
				if(ps!=null)
				{
					if(FindObjectOfType<NewCameraController>() == null)
					{
						Topbar.GetComponentInChildren<TopbarCallbacks>().OnBackButtonPressed();
						return;
					}
					else
					{
						if(FindObjectOfType<NewCameraController>().LevelStarted)
						{
							Topbar.GetComponentInChildren<TopbarCallbacks>().OnBackButtonPressed();
							return;
						}
					}
				}
			}
		}
		
		// While pause is showing, Escape or Space always forwards to the back button.
		if(Constant.IsShowingPause)
		{
			
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Space))
			{
				Topbar.GetComponentInChildren<TopbarCallbacks>().OnBackButtonPressed();
			}
		}
	}
	
	public void ShowTopbar()
	{
		Topbar.Appear();
	}
	
	/// <summary>
	/// Acts as the back action. In gameplay scenes FailComplete ignores it, Pause is resumed and
	/// slid out, and then the Previous screen is restored or the topbar hidden. Example: Pause,
	/// then GotoCashPurchase stores Pause in Previous; back hides the cash view and calls
	/// GotoPause, which clears Previous.
	/// </summary>
	public void GotoMainMenu()
	{
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(false);
		
		if(MainMenu != null)
		{
			if(PreferenceManager.GetJumpToLevelScreen())
			{
				// Setting Current first makes the DisappearCurrent inside GotoLevelSelection
				// target the level screen. The jump flag is then cleared so it takes effect once.
				Current = UIManager.Screen.LevelScreen;
				GotoLevelSelection ();
				PreferenceManager.SetJumpToLevelScreen(false);
			}
			else
			{
				DisappearCurrent();
				
				Background.Disappear();
				MainMenu.Appear();
				
				Current = UIManager.Screen.MainMenu;
			}
		}
		else
		{
			if(Current == Screen.FailComplete)
			{
				return;
			}
			if(Current == Screen.Pause)
			{
				// Pause is resumed through its PauseCallbacks before its panel slides out in
				// DisappearCurrent.
				this.Pause.gameObject.GetComponent<PauseCallbacks>().OnResume();
			}
			DisappearCurrent();
			
			if(Previous == Screen.None) {
				Topbar.Disappear();
				Current = Screen.None;
			} else {
				// Only Pause and FailComplete can be stored in Previous, so they are the only
				// cases.
				switch(Previous){
				case Screen.Pause:
					GotoPause();
					break;
					
				case Screen.FailComplete:
					GotoFailComplete();
					break;
					
				}
				
			}
			
		}
		
	}
	
	public void GotoCashPurchase()
	{
		
		// Remembers Pause or FailComplete so the back action returns there.
		if(Current == Screen.Pause || Current == Screen.FailComplete) {
			Previous = Current;
		}
		
		DisappearCurrent();
		Background.Appear();
		Topbar.Appear();
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(true);
		
		CashPurchaseView.Appear();
		Current = UIManager.Screen.CashPurchaseView;
		
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.IAPStoreFlow,"AddCash","IAPStore");
	}
	
	public void GotoCoinPurchase()
	{
		if(Current == Screen.Pause || Current == Screen.FailComplete) {
			Previous = Current;
		}
		DisappearCurrent();
		Background.Appear();
		Topbar.Appear();
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(true);
		
		CoinPurchaseView.Appear();
		Current = UIManager.Screen.CoinPurchaseView;
		
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.IAPStoreFlow,"AddGold","IAPStore");
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.OneTimeOfferFlow,"AddGold","IAPStore");
	}
	
	public void GotoLevelSelection()
	{
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(true);
		// The level list is scrolled to the current level and refreshed before it appears.
		LevelScreen.GetComponentInChildren<LevelsScroll>().ScrollToCurrentLevel();
		LevelScreen.GetComponentInChildren<LevelButtonsInitializer>().Refresh();
		DisappearCurrent();
		
		Background.Appear();
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(true);
		
		LevelScreen.Appear ();
		
		Current = UIManager.Screen.LevelScreen;
		
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow, "MissionScreen");
	}
	
	public void ShowOptions()
	{
		DisappearCurrent();
		
		Background.Appear();
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(true);
		
		OptionsDialog.Appear();
		Current = UIManager.Screen.OptionsDialog;
	}
	
	public void ShowEnergyWarning()
	{
		if(Current == Screen.Pause || Current == Screen.FailComplete) {
			Previous = Current;
		}
		DisappearCurrent();
		
		Background.Appear();
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(true);
		
		EnergyRefillDialog.Appear();
		Current = UIManager.Screen.EnergyRefillDialog;
		
		GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"AddEnergy");
	}
	
	public void HideEnergyWarning()
	{
	}
	
	public void ShowAchievement()
	{
		DisappearCurrent();
		
		Background.Appear();
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(true);
		
		AchievementScreen.Appear();
		Current = UIManager.Screen.AchievementScreen;
	}
	
	public void GotoStore()
	{
		DisappearCurrent();
		
		StoreScreen.Appear();
		Current = UIManager.Screen.StoreScreen;
		
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(true);
	}

	public void GotoWorkshop()
	{
		DisappearCurrent();
		Background.Disappear();
		
		WorkshopScreen.Appear();
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(true);
		Current = UIManager.Screen.WorkshopScreen;
	}
	
	
	
	/// <summary>
	/// Same as GotoWorkshop, but also tells the WorkshopUIManager whether to show its play button.
	/// </summary>
	public void GotoWorkShop(bool HasPlayButton)
	{
		DisappearCurrent();
		Background.Disappear();
		
		WorkshopScreen.Appear();
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(true);
		WorkshopScreen.GetComponent<WorkshopUIManager>().ShowPlayButton(HasPlayButton);
		Current = UIManager.Screen.WorkshopScreen;
	}
	
	public void GotoPause()
	{
		Background.Disappear();
		DisappearCurrent();
		AppearDisappearScript ads = Pause.GetComponent<AppearDisappearScript>();
		// Pause is not shown through Appear. LeanTween slides it to positionTarget[0] over 0.5 s,
		// and estimated time keeps the tween running while the game is paused. OnAppear is called
		// when the tween ends.
		LeanTween.moveLocal(Pause.gameObject, ads.positionTarget[0], 0.5f).setOnComplete(onPauseAppear).setUseEstimatedTime(true);
		Current = UIManager.Screen.Pause;
		Previous = Screen.None;
	}
	
	private void onPauseAppear()
	{
		Pause.GetComponent<UIManagerComponent>().OnAppear();
	}
	private void onPauseDisappear()
	{
		Pause.GetComponent<UIManagerComponent>().OnDisappear();
	}
	/// <summary>
	/// Shows the result panel and applies rewards. Cash and gold are added on a win or a fail. XP
	/// and level progress come only with a win after the workshop tutorial, and the stored level
	/// advances only when the level just played equals it and is below 12. For example, winning
	/// level 5 with stored level 5 sets 6 and submits 6.
	/// </summary>
	public void GotoFailComplete(int mission, int destruction, int moneyItem, int weaponsCost, int xp, int gold, int cash, FailCompleteUIManager.WinFailContext context)
	{
		Background.Disappear();
		DisappearCurrent();
		// The panel object may be inactive, so it is activated before Appear.
		FailComplete.gameObject.SetActive (true);
		FailComplete.Appear();
		Current = UIManager.Screen.FailComplete;
		Previous = Screen.None;
		
		PlayerPreferenceManager.AddCash(cash);
		PlayerPreferenceManager.AddGold(gold);
		if(context == FailCompleteUIManager.WinFailContext.WIN) {
			if(PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial()) {
				PlayerPreferenceManager.IncrementCurrentXP(xp);
				if(Constant.CURRENT_LVL == PreferenceManager.GetLevel() && Constant.CURRENT_LVL < 12){
					PreferenceManager.SetLevel(PreferenceManager.GetLevel()+1);
					PlayServicesManager.SubmitScore(PreferenceManager.GetLevel(), "YOUR_LEADERBOARD_ID");
				}
				
			}
		}
		
		// The game is paused and timeScale takes Constant.GAME_TIMESCALE; Start resets it to 1 in
		// the next scene.
		Constant.pauseGame();
		Time.timeScale = Constant.GAME_TIMESCALE;
		
		if(context == FailCompleteUIManager.WinFailContext.WIN){
			
			_FailCompleteUIManager.UpdateUI(mission, destruction, moneyItem, weaponsCost, xp, gold, cash, context);
			
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow,string.Format("Mission{0}CompleteDialogue", Constant.CURRENT_LVL),"Splash");
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,string.Format("Mission{0}CompleteDialogue", Constant.CURRENT_LVL));
			GAEventLogger.LogDesignEvent(string.Format("Mission{0}:Success", Constant.CURRENT_LVL));
		}
		else{
			
			// On a fail, the mission reward is shown as 0.
			_FailCompleteUIManager.UpdateUI(0, destruction, moneyItem, weaponsCost, xp, gold, cash, context);
			
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow,string.Format("Mission{0}FailDialogue", Constant.CURRENT_LVL),"Splash");
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,string.Format("Mission{0}FailDialogue", Constant.CURRENT_LVL));
			GAEventLogger.LogDesignEvent(string.Format("Mission{0}:Fail",Constant.CURRENT_LVL));
		}
		
	
	}
	

	/// <summary>
	/// Restores the result panel after a purchase screen without reapplying rewards or logging
	/// events.
	/// </summary>
	public void GotoFailComplete()
	{
		Topbar.GetComponentInChildren<TopbarCallbacks>().ShowBackButton(false);
		Background.Disappear();
		DisappearCurrent();
		FailComplete.gameObject.SetActive (true);
		FailComplete.Appear();
		Topbar.Appear();
		Current = UIManager.Screen.FailComplete;
		Previous = Screen.None;
		
	}
	/****
		Particularly to be called when player is at MissionCompleteScreen
		and he/she has not clicked the 'Continue' button yet.
	************/
	public void GotoGamePlay()
	{
		// Current is left unchanged.
		DisappearCurrent();
		Topbar.Disappear();
	}
	
	/// <summary>
	/// Only hides the panel; callers set Current afterwards. Background and Topbar are shown and
	/// hidden by the callers themselves.
	/// </summary>
	public void DisappearCurrent()
	{
		switch(Current)
		{
			case Screen.AchievementScreen:
				AchievementScreen.Disappear();
				break;
				
			case Screen.Background:
				Background.Disappear();
				break;
				
			case Screen.CashPurchaseView:
				CashPurchaseView.Disappear();
				break;
				
			case Screen.CoinPurchaseView:
				CoinPurchaseView.Disappear();
				break;
				
			case Screen.EnergyRefillDialog:
				EnergyRefillDialog.Disappear();
				break;
				
			case Screen.MainMenu:
				MainMenu.Disappear();
				break;
				
			case Screen.None:	
				break;
				
			case Screen.OptionsDialog:
				OptionsDialog.Disappear();
				break;
				
			case Screen.StoreScreen:
				StoreScreen.Disappear();
				break;
				
			case Screen.Topbar:
				Topbar.Disappear();
				break;
				
			case Screen.WorkshopScreen:
				WorkshopScreen.Disappear();
				break;
				
			case Screen.LevelScreen:
				LevelScreen.Disappear();
				break;
				
			case Screen.Pause:
				AppearDisappearScript ads = Pause.GetComponent<AppearDisappearScript>();
				// Slides the pause panel to positionTarget[1], then calls OnDisappear when the
				// tween ends.
				LeanTween.moveLocal(Pause.gameObject, ads.positionTarget[1], 0.5f).setOnComplete(onPauseDisappear).setUseEstimatedTime(true);
				break;
				
			case Screen.FailComplete:
				FailComplete.Disappear();
				break;
		
		}
	}
	
	void OnEnable() 
	{
		// The handler is subscribed here and removed in OnDisable, so the static event calls it
		// only while this component is enabled.
		InAppHandler.PurchaseFailed += OnPurchaseFailed;
	}
	
	void OnDisable() 
	{ 
		InAppHandler.PurchaseFailed -= OnPurchaseFailed;
	}

	/// <summary>
	/// Any currency other than CASH opens the coin purchase screen.
	/// </summary>
	void OnPurchaseFailed(InAppHandler.Currency currency)
	{
		// Goto store screen for insufficient money and buy money again
		if(currency == InAppHandler.Currency.CASH)
		{
			GotoCashPurchase();
		}
		else
		{
			GotoCoinPurchase();
		}
	}
}
