/*
 * A single shared FacebookManager, created on first use of Instance, passes initialization, login
 * and feed posts on to the FB SDK, and turns the login result into a success or failure callback.
 */
using System;
using Facebook;

namespace AssemblyCSharp
{
	/// <summary>
	/// Facebook sign-in and wall posts through the FB SDK.
	/// </summary>
	public class FacebookManager {

		private static FacebookManager instance;

		public static FacebookManager Instance
		{
			get
			{
				// Created lazily the first time Instance is read.
				if (instance == null)
					instance = new FacebookManager();
				return instance;
			}
		}

		public bool InitCalled { get; private set; }

		public bool LoggedIn
		{
			get { return FB.IsLoggedIn; }
		}

		public void Initialize(Action onInitComplete)
		{
			// Set before FB.Init, so it is true even before the init callback has run.
			InitCalled = true;
			FB.Init(onInitComplete);
		}

		public void Login(string permissions, Action onSuccess, Action<string> onFail)
		{
			FB.Login(permissions, result =>
			{
				// A login counts as successful only when the result carries no error text;
				// otherwise onFail receives that error.
				if (string.IsNullOrEmpty(result.Error))
					onSuccess();
				else
					onFail(result.Error);
			});
		}

		public void PostToWall(int score, int level)
		{
			FB.Feed(linkName: "New score", linkDescription: "I scored " + score + " points on level " + level + "!");
		}
	}
}
