// Stand-in for the Facebook SDK: a local sign-in and a feed post that is printed, not sent.
using System;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public class FBResult { public string Error; public string Text; }

	public static class FB
	{
		internal static bool init;
		internal static string user;
		static int posts;
		public static bool IsLoggedIn => user != null;
		public static void Init(Action onInitComplete) { init = true; onInitComplete?.Invoke(); }
		public static void Login(string scope, Action<FBResult> callback)
		{
			if (!init) { callback?.Invoke(new FBResult { Error = "FB.Login called before FB.Init" }); return; }
			user = Environment.UserName;
			// Every scope asked for is reported as granted, with no dialog; with the real SDK the
			// person can decline some of them.
			callback?.Invoke(new FBResult { Text = JsonSerializer.Serialize(new { user_id = user, granted_scopes = scope.Split(',') }) });
		}
		public static void Feed(string link = "", string linkName = "", string linkCaption = "", string linkDescription = "",
			string picture = "", Action<FBResult> callback = null)
		{
			if (user == null) { callback?.Invoke(new FBResult { Error = "FB.Feed called while not logged in" }); return; }
			Debug.Log($"FB feed: {user} posts \"{linkName}\" {linkCaption} {linkDescription} {link} {picture}".TrimEnd());
			callback?.Invoke(new FBResult { Text = JsonSerializer.Serialize(new { id = user + "_" + ++posts }) });
		}
	}
}
