// Stand-in for the engine's social API (Social, UnityEngine.SocialPlatforms): forwards to the active platform.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { bool authenticated { get; } void Authenticate(Action<bool> callback); }
	public interface IAchievement { string id { get; set; } double percentCompleted { get; set; } bool completed { get; } }
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void LoadAchievements(Action<IAchievement[]> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Stays null until a platform sets it, so calls log and report failure; Unity starts with
		/// a built-in local platform instead.
		/// </summary>
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser => Active?.localUser ?? new NoUser();
		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			if (Active != null) Active.LoadAchievements(callback); else { Off(); callback?.Invoke(new IAchievement[0]); }
		}
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (Active != null) Active.ReportProgress(achievementID, progress, callback); else { Off(); callback?.Invoke(false); }
		}
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Active != null) Active.ReportScore(score, board, callback); else { Off(); callback?.Invoke(false); }
		}
		static void Off() => Debug.Log("Social: no platform is active");
		class NoUser : ILocalUser
		{
			public bool authenticated => false;
			public void Authenticate(Action<bool> callback) { Off(); callback?.Invoke(false); }
		}
	}
}
