// Stand-in for the Google Play Games plug-in: a local player's platform behind Social.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		internal static PlayGamesPlatform inst;
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance => inst ??= new PlayGamesPlatform();
		public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }

		readonly Dictionary<string, Achievement> kept = new();
		bool signedIn;
		public ILocalUser localUser => this;
		bool ILocalUser.authenticated => signedIn;
		/// <summary>
		/// Sign-in always succeeds at once in this stub, unlike Play Games, which goes through the
		/// device's account and can fail.
		/// </summary>
		void ILocalUser.Authenticate(Action<bool> callback) { signedIn = true; callback?.Invoke(true); }
		public void LoadAchievements(Action<IAchievement[]> callback) => callback?.Invoke(kept.Values.ToArray<IAchievement>());
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!kept.TryGetValue(achievementID, out var a)) kept[achievementID] = a = new Achievement { id = achievementID };
			a.percentCompleted = progress;
			Debug.Log(FormattableString.Invariant($"Social: achievement {achievementID} {progress}"));
			callback?.Invoke(true);
		}
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log($"Social: score {score} to {board}");
			callback?.Invoke(true);
		}
		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed => percentCompleted >= 100;
		}
	}
}
