using System.Collections.Generic;

/// <summary>
/// One leaderboard (ServerConstants.LEADERBOARD_TYPE_*) with its ranked gangs.
/// </summary>
public class LeaderBoard {

	public int leaderboardType;
	public List<gangBO> gangs;
}
