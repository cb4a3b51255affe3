// Stand-in for the MoPub and Upsight ad SDKs: each call logs what the ad network would be told.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class MoPubAndroid
{
	/// <summary>
	/// Only writes a log line; unlike the MoPub SDK, it reports nothing to an ad network.
	/// </summary>
	public static void reportApplicationOpen() => Debug.Log("MoPub: application open");
}

public static class Upsight
{
	internal static string token;
	public static void init(string appToken, string appSecret, string gcmProjectNumber)
	{
		token = appToken ?? "";
		Debug.Log("Upsight: init app token " + appToken + (gcmProjectNumber == null ? "" : " gcm " + gcmProjectNumber));
	}
	public static void requestAppOpen()
	{
		if (token == null) Debug.LogError("Upsight: requestAppOpen before init");
		else Debug.Log("Upsight: app open");
	}
	public static void sendContentRequest(string placementID, bool showsOverlayImmediately, bool shouldAnimate, Dictionary<string, object> dimensions)
	{
		if (token == null) { Debug.LogError("Upsight: content request " + placementID + " refused before init"); return; }
		Debug.Log($"Upsight: content request {placementID} overlay {showsOverlayImmediately} animate {shouldAnimate}"
			+ (dimensions == null ? "" : " " + string.Join(",", dimensions.Select(d => d.Key + "=" + d.Value))));
	}
}
