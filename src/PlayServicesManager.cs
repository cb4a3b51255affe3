using UnityEngine;

/// <summary>
/// Achievements and leaderboard scores through Social.
/// </summary>
public static class PlayServicesManager {

	public static void UnlockAchievement(string id)
	{
		Social.ReportProgress(id, 100.0, success => { });
	}

	public static void SubmitScore(long score, string leaderboardId)
	{
		Social.ReportScore(score, leaderboardId, success => { });
	}
}
