using UnityEngine;

/// <summary>
/// Analytics flows: each step is appended to its flow and the flow is logged as a design event.
/// </summary>
public static class GAEventLogger {

	public static string MainGameFlow = "";
	public static string TutorialFlow = "";
	public static string IAPStoreFlow = "";
	public static string OneTimeOfferFlow = "";

	public static void AppendAndLogEvent(ref string flow, string step, string flowStart = null)
	{
		if (string.IsNullOrEmpty(flow))
			flow = flowStart;
		flow = string.IsNullOrEmpty(flow) ? step : flow + ":" + step;
		LogDesignEvent(flow);
	}

	public static void LogDesignEvent(string eventName)
	{
		Debug.Log("GA design event: " + eventName);
	}
}
