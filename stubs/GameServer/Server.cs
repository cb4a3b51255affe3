// Stand-in for the game's server: answers the controller page that ServerCallHandler posts to, on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class Server
{
	private class Gang { public string name; public long killPoints; public int daysSinceActive; }

	private readonly HttpListener listener = new HttpListener();
	private readonly HashSet<string> seenOrders = new HashSet<string>();
	private readonly List<Gang> gangs;
	public string Url { get; private set; }

	/// <summary>Starts serving on that port of 127.0.0.1 (0 picks a free one).</summary>
	public static Server Start(int port)
	{
		return new Server(port == 0 ? FreePort() : port);
	}

	/// <summary>A port of 127.0.0.1 that nothing listens on.</summary>
	public static int FreePort()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	private Server(int port)
	{
		gangs = JsonConvert.DeserializeObject<List<Gang>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "gangs.json")));
		Url = "http://127.0.0.1:" + port + "/client/controllerPage.aspx";
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/client/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		listener.Close();
	}

	private void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			Answer(context);
		}
	}

	private void Answer(HttpListenerContext context)
	{
		string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
		string reply;
		if (context.Request.Url.AbsolutePath != "/client/controllerPage.aspx")
		{
			context.Response.StatusCode = 404;
			reply = "Not Found";
		}
		else if (context.Request.Headers[ServerCallHandler.VerificationKeyAlias] != ServerConstants.VerificationKey)
		{
			context.Response.StatusCode = 403;
			reply = "Forbidden";
		}
		else
		{
			string callParams = body.Split('&').Select(p => p.Split('=')).Where(p => p[0] == "callParams")
				.Select(p => WebUtility.UrlDecode(p[1])).FirstOrDefault() ?? "";
			reply = ServerConstants.GetJSONFromObject(Dispatch(callParams));
		}
		byte[] bytes = Encoding.UTF8.GetBytes(reply);
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	private FinalServerResponse Dispatch(string callParams)
	{
		var response = new FinalServerResponse { ServerResponse = new respons() };
		JObject request;
		try { request = JObject.Parse(ServerConstants.GetDecryptedText(callParams)); }
		catch (JsonException) { return Status(response, ServerConstants.ResponceStatusCodes.NoResponce, "Unreadable request"); }
		switch ((string)request["PageName"])
		{
			case ServerConstants.PageName_InappGoldPurchase:
				return VerifyPurchase(response, request);
			case ServerConstants.PageName_Leaderboard:
				return Leaderboard(response, (int)request["leaderboardType"]);
			default:
				return Status(response, ServerConstants.ResponceStatusCodes.NoResponce, "Unknown page");
		}
	}

	private FinalServerResponse VerifyPurchase(FinalServerResponse response, JObject request)
	{
		Purchase purchase;
		try { purchase = JsonConvert.DeserializeObject<Purchase>((string)request["purchaseData"]); }
		catch (JsonException) { purchase = null; }
		lock (seenOrders)
		{
			// A signature passes when it equals the Base64 SHA-256 hash of the purchase data, the
			// form the Billing stub produces. Google Play signs purchase data with the app's RSA
			// key, so a real store signature would fail here.
			if (purchase == null || purchase.purchaseState != 0 || (string)request["signature"] != Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes((string)request["purchaseData"])))
				|| string.IsNullOrEmpty(purchase.orderId) || !seenOrders.Add(purchase.orderId))
				return Status(response, ServerConstants.ResponceStatusCodes.InAppFailed, "Purchase not verified");
		}
		return Status(response, ServerConstants.ResponceStatusCodes.Success, "Purchase verified: " + purchase.productId);
	}

	private FinalServerResponse Leaderboard(FinalServerResponse response, int type)
	{
		int days = type == ServerConstants.LEADERBOARD_TYPE_DAILY ? 1 : type == ServerConstants.LEADERBOARD_TYPE_WEEKLY ? 7 : 30;
		string board = type == ServerConstants.LEADERBOARD_TYPE_DAILY ? "daily" : type == ServerConstants.LEADERBOARD_TYPE_WEEKLY ? "weekly" : "monthly";
		var ranked = gangs.Where(g => g.daysSinceActive < days).OrderByDescending(g => g.killPoints)
			.Select(g => new gangBO { name = g.name, killPoints = g.killPoints }).ToList();
		var news = new List<LeaderBoardNewsBo>();
		if (ranked.Count > 0)
			news.Add(new LeaderBoardNewsBo { news = ranked[0].name + " leads the " + board + " board with " + ranked[0].killPoints + " kill points" });
		response.ServerResponse.Response[ServerConstants.keyLeaderBoard] = JsonConvert.SerializeObject(new LeaderBoard { leaderboardType = type, gangs = ranked });
		response.ServerResponse.Response[ServerConstants.KeyLeaderBoardNews] = JsonConvert.SerializeObject(news);
		return Status(response, ServerConstants.ResponceStatusCodes.Success, board + " board");
	}

	private static FinalServerResponse Status(FinalServerResponse response, ServerConstants.ResponceStatusCodes code, string message)
	{
		var status = new ResponseStatus { info = new Dictionary<int, string> { { (int)code, message } } };
		response.ServerResponse.Response[ServerConstants.keyResponseStatus] = JsonConvert.SerializeObject(status);
		return response;
	}
}
