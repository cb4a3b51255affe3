/*
 * Checks ServerCallHandler's leaderboard load and purchase verification in three setups: a started
 * server, an unused port, and an HTTP listener that answers with non-server text. Load passes a
 * callback that stores its arguments in a tuple and pumps frames so the request can deliver. Each
 * case then compares status, message and payload.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using S = ServerConstants.ResponceStatusCodes;

public class ServerCallHandlerTests : TestBase
{
	(S status, string message, LeaderBoard board, List<LeaderBoardNewsBo> news) Load(int type)
	{
		(S, string, LeaderBoard, List<LeaderBoardNewsBo>) got = default;
		// If the callback does not fire within the pumped frames, got keeps its default value.
		ServerCallHandler.LoadLeaderboard(Handler(), type, (s, m, b, n) => got = (s, m, b, n));
		Pump();
		return got;
	}

	/// <summary>
	/// Each longer period ranks more gangs (two, three, then four), and the single news item names
	/// the first-ranked gang.
	/// </summary>
	[Theory]
	[InlineData(ServerConstants.LEADERBOARD_TYPE_DAILY, "Night_Hawks,Sky_Vipers")]
	[InlineData(ServerConstants.LEADERBOARD_TYPE_WEEKLY, "Iron-Rotors,Night_Hawks,Sky_Vipers")]
	[InlineData(ServerConstants.LEADERBOARD_TYPE_MONTHLY, "Desert-Storm,Iron-Rotors,Night_Hawks,Sky_Vipers")]
	public void LeaderboardRanksTheGangsActiveInItsPeriod(int type, string ranked)
	{
		StartServer();
		var (status, _, board, news) = Load(type);
		Assert.Equal(S.Success, status);
		Assert.Equal(type, board.leaderboardType);
		Assert.Equal(ranked, string.Join(",", board.gangs.Select(g => g.name)));
		Assert.Contains(ranked.Split(',')[0], Assert.Single(news).news);
	}

	[Fact]
	public void NoServerAnswersNoResponce()
	{
		PointAtNoServer();
		// With no listener, the load reports NoResponce with the no-internet message and a null
		// board and news.
		Assert.Equal((S.NoResponce, ServerConstants.Responce_NoInternetError, null, null), Load(ServerConstants.LEADERBOARD_TYPE_DAILY));
		(S, string) verified = default;
		ServerCallHandler.VerifyInappPurchase(Handler(), "{\"orderId\":\"GPA.1\",\"productId\":\"remove_ads\",\"purchaseState\":0}", "sig", (s, m, _) => verified = (s, m));
		Pump();
		Assert.Equal((S.NoResponce, ServerConstants.Responce_NoInternetError), verified);
	}

	[Fact]
	public void UnparsablePurchaseDataIsRefusedBeforeAnyCall()
	{
		PointAtNoServer();
		(S, string) got = default;
		ServerCallHandler.VerifyInappPurchase(Handler(), "not json", "sig", (s, m, _) => got = (s, m));
		// Purchase data that is not JSON is answered at once, with no Pump, so the refusal comes
		// before any request.
		Assert.Equal((S.NoResponce, "Invalid responce from Google."), got);
	}

	[Fact]
	public void AnAnswerThatIsNoServerResponseGivesNoResponce()
	{
		// A listener on a free port answers two requests, the load and then the verify, with an
		// HTML page.
		int port = Server.FreePort();
		using var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task.Run(() =>
		{
			for (int i = 0; i < 2; i++)
			{
				var context = listener.GetContext();
				byte[] body = Encoding.UTF8.GetBytes("<html>maintenance</html>");
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		});
		// Uses the same path as PointAtNoServer, but on the listener's port.
		System.Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + port + "/client/controllerPage.aspx");
		// A reply that is not a server response is reported as a server timeout, not as no
		// internet.
		Assert.Equal((S.NoResponce, ServerConstants.Responce_ServerTimedOut, null, null), Load(ServerConstants.LEADERBOARD_TYPE_WEEKLY));
		(S, string) verified = default;
		ServerCallHandler.VerifyInappPurchase(Handler(), "{\"orderId\":\"GPA.2\",\"productId\":\"remove_ads\",\"purchaseState\":0}", "sig", (s, m, _) => verified = (s, m));
		Pump();
		Assert.Equal((S.NoResponce, ServerConstants.Responce_ServerTimedOut), verified);
	}
}
