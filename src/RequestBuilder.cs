/*
 * Every request is a string-keyed dictionary that NewRequest seeds with the PageName, IMEI,
 * AppType, BuildType and Market entries. Each public builder then adds its own page's fields with
 * Add, so a field named like a seeded key would throw ArgumentException.
 */
using System.Collections.Generic;

/// <summary>
/// Builds the request objects that ServerCallHandler sends to the server.
/// </summary>
public static class RequestBuilder {

	public static Dictionary<string, object> GetInAppVerifyRequestObject(int purchaseState, string purchaseData, string signature, string orderId)
	{
		Dictionary<string, object> request = NewRequest(ServerConstants.PageName_InappGoldPurchase);
		request.Add("purchaseState", purchaseState);
		request.Add("purchaseData", purchaseData);
		request.Add("signature", signature);
		request.Add("orderId", orderId);
		return request;
	}

	public static Dictionary<string, object> GetLeaderboardRequestObject(int leaderboardType)
	{
		Dictionary<string, object> request = NewRequest(ServerConstants.PageName_Leaderboard);
		request.Add("leaderboardType", leaderboardType);
		return request;
	}

	private static Dictionary<string, object> NewRequest(string pageName)
	{
		// Market is fixed to the Google value whatever platform runs the game.
		return new Dictionary<string, object>
		{
			{ "PageName", pageName },
			{ "IMEI", ServerConstants.IMEI_VALUE },
			{ "AppType", ServerConstants.AppType },
			{ "BuildType", ServerConstants.BuildType },
			{ "Market", ServerConstants.MarketGoogle }
		};
	}
}
