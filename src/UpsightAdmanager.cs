using UnityEngine;

public class UpsightAdmanager : MonoBehaviour {
	
	public string androidAppToken;
	public string androidAppSecret;
	public string iosAppToken;
	public string iosAppSecret;
	// Use this for initialization
	void Start () {
		// Kept across scene loads so resume reports continue.
		DontDestroyOnLoad(this.gameObject);
		Upsight.init(androidAppToken, androidAppSecret, null);
		// Make an open call. This is not required but will allow Upsight to track session metrics.
		Upsight.requestAppOpen(); 
	}
	
	public void SendContentRequest(string placement)
	{
		Upsight.sendContentRequest(placement, true, true, null);
		Debug.Log ("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : "+placement);
	}
	
	/// <summary>
	/// Each return to the foreground reports another app open, in addition to the one made at
	/// Start.
	/// </summary>
	void OnApplicationPause(bool pauseStatus) {  
        if (!pauseStatus)
        {
            Upsight.requestAppOpen();
        }
	}
	// Update is called once per frame
	void Update () {
	
	}
}
