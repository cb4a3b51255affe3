/// <summary>
/// One line of leaderboard news.
/// </summary>
public class LeaderBoardNewsBo {

	public string news;
}
