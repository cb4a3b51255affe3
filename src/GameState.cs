/*
 * Sets up platform services once per app run: optionally wipes saved preferences, reports the app
 * open to MoPub, activates Google Play Games and keeps this object alive across scene loads. A
 * coroutine then signs the player in and loads achievements, while pause callbacks decide when to
 * request the "game_resume" ad placement.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using GooglePlayGames;

public class GameState : MonoBehaviour {

	public bool shouldClearPrefs;

	// Use this for initialization
	void Awake () {
		if (shouldClearPrefs)
		{
			PlayerPrefs.DeleteAll();
		}
		
		MoPubAndroid.reportApplicationOpen();
		
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();
		
		DontDestroyOnLoad(this.gameObject);
		// The string passed here must match the coroutine method's name exactly.
		StartCoroutine("LoginPlayServices");
	}
	
	IEnumerator LoginPlayServices(){
		yield return new WaitForFixedUpdate();
		if(!Social.localUser.authenticated){
			Social.localUser.Authenticate(success => { if (success) Social.LoadAchievements(OnLoadAC); });
		}
	}
	
	
	public void OnLoadAC(UnityEngine.SocialPlatforms.IAchievement[] achievements){
		Debug.Log ("GPGUI: Loaded Achievements: " + achievements.Length);
		
	}
	
	#region Application Methods
	
	void OnEnable() {
		Debug.Log ("*********Enable");
	}

	void OnDisable() {
	}

	

	void onAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}

	private const float INIT_TIME = 25f;
    private bool doneInit = false;
    private bool shownOnce = false;

	/// <summary>
	/// Calls in the first 25 seconds of real time are ignored, and so is the first call after that.
	/// Later resumes alternate between showing the "game_resume" placement and only clearing the
	/// flag, so the first, third and fifth resumes show it.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {  
		if (Time.realtimeSinceStartup < INIT_TIME){
			Debug.Log("returning, realtime is : " + Time.realtimeSinceStartup);
			return;
		}
		
		if (!doneInit){
			doneInit = true;
			return;
		}
		
		if (!pauseStatus){
			if (!shownOnce){
				shownOnce = true;
				AdManager.ShowPHContent("game_resume");
			}
			else{
				shownOnce = false;
			}
		}
	}
	
	#endregion
	
	
	void Update () {
		
	}
}
