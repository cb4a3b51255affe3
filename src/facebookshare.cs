/*
 * Shows either a Facebook login button or a share button depending on login state, initializing
 * the shared FacebookManager first when needed, and posts the current mission score and level to
 * the wall. Pressing share while logged out starts login instead. A successful login refreshes the
 * buttons and then posts, so one tap does both.
 */
using UnityEngine;

using Facebook;
using AssemblyCSharp;

public class facebookshare : MonoBehaviour {

    public GameObject FB_Login_Button;
    public GameObject FB_share_Button;


	// Use this for initialization
	void Start () 
    {
		updateButtons();
	}

	public void updateButtons()
	{
		FacebookManager fbMgr = FacebookManager.Instance;
		// Before initialization, the login state is read only in the init callback. In every
		// branch, exactly one of the two buttons ends up active.
		if(!fbMgr.InitCalled)
		{
			fbMgr.Initialize(()=>{
				
				if(fbMgr.LoggedIn)
				{
					FB_Login_Button.SetActive(false);
					FB_share_Button.SetActive(true);		
				}
				else
				{
					FB_Login_Button.SetActive(true);
					FB_share_Button.SetActive(false);
				}
				
			});
		}
		else
		{
			if(fbMgr.LoggedIn)
			{
				FB_Login_Button.SetActive(false);
				FB_share_Button.SetActive(true);		
			}
			else
			{
				FB_Login_Button.SetActive(true);
				FB_share_Button.SetActive(false);
			}
		}
	}

	// Update is called once per frame
	void Update () 
    {	
	}

	public void onFBLoginButtonPressed()
	{
		// Failures are only logged, and the buttons stay as they were.
		FacebookManager.Instance.Login("public_profile,user_friends,publish_actions",
		                               ()=>{
											if(FacebookManager.Instance.LoggedIn)
											{
												OnFacebookLogin();					
											}
										},   		
		                               (string reason)=>{ 
											Debug.Log("Login Failed: " + reason);
									});
	}

	void OnFacebookLogin()
	{
		updateButtons();
	    OnFBSharePressed();		
	}

	public void OnFBSharePressed()
	{
		if (!FacebookManager.Instance.LoggedIn)
		{
			onFBLoginButtonPressed();
			return;
		}
		FacebookManager.Instance.PostToWall(RewardSystem.GetInstance().GetMissionScore(true),PreferenceManager.GetCurrentLevelNumber());
	}
}
