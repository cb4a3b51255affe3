using UnityEngine;

/// <summary>
/// Shows an ad placement through the scene's UpsightAdmanager unless ads were removed.
/// </summary>
public static class AdManager {

	public static void ShowPHContent(string placement)
	{
		if (PreferenceManager.getIsAdsRemoved())
			return;
		UpsightAdmanager adManager = Object.FindObjectOfType<UpsightAdmanager>();
		if (adManager != null)
			adManager.SendContentRequest(placement);
	}
}
