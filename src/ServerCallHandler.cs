/*
 * Sends requests to the game server and turns its replies into typed callbacks; on Android it also
 * fills ServerConstants.IMEI_VALUE when the component wakes. A request starts as an object from
 * RequestBuilder and is serialized and encrypted by ServerConstants.GetJSONFromObject.
 * SendCallToServer then posts it as a form field with header values. WaitForRequest runs as a
 * coroutine on the caller's MonoBehaviour, decrypts the reply and hands it to a lambda. The lambda
 * reads the ResponseStatus entry and reports to the caller's callback. Session values come from
 * static fields on ServerConstants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ServerCallHandler : MonoBehaviour
{
    public const string VerificationKeyAlias = "VerificationKey";
    /// <summary>
    /// The header with this name carries ServerConstants.SessionID, not the device id.
    /// </summary>
    public const string SessionIDAlias = "deviceid";

    private const string _CONTROLLER_URL = "http://192.168.0.36:904/client/controllerPage.aspx";
    private const string _CONTROLLER_URL_TEST = "http://203.0.113.10:900/client/controllerPage.aspx";
    private const string _CONTROLLER_URL_LIVE = "http://203.0.113.10:9090/client/controllerPage.aspx";

    public static string CONTROLLER_URL
    {
        get
        {
                // Read on every access, so the GAME_SERVER_URL environment variable overrides the
                // built-in live address whenever it is set.
                return Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? _CONTROLLER_URL_LIVE;
        }
    }

    private void Awake()
    {
        // Other platforms leave IMEI_VALUE at its initial value.
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                // Asks the current Android activity for its phone service and reads the device id
                // from it. Any exception from these Java calls is caught and handled like a
                // missing id.
                AndroidJavaObject objMan = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity").Call<AndroidJavaObject>("getSystemService", "phone");
                ServerConstants.IMEI_VALUE = objMan.Call<string>("getDeviceId");
            }
            catch (Exception)
            {
                ServerConstants.IMEI_VALUE = null;
            }

            // Falls back to the Settings.Secure android_id. These calls sit outside the try, so an
            // exception here leaves Awake.
            if (ServerConstants.IMEI_VALUE == null)
            {
                PrintMessageInLog("*IMEI* Not found, getting android id");
                AndroidJavaClass actUnityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = actUnityClass.GetStatic<AndroidJavaObject>("currentActivity");
                var context = activity.Call<AndroidJavaObject>("getContentResolver");
                var contextClass = new AndroidJavaClass("android.provider.Settings$Secure");
                ServerConstants.IMEI_VALUE = contextClass.CallStatic<string>("getString", context, "android_id");
            }
            PrintMessageInLog("*IMEI* is " + ServerConstants.IMEI_VALUE);
        }
    }

    public static void PrintMessageInLog(string message)
    {
    }

    /// <summary>
    /// Posts paramsVal, already encrypted by the callers, under the form field callParams. It
    /// returns the WWW so the caller can track it, while onComplete runs later from WaitForRequest.
    /// </summary>
    public static WWW SendCallToServer(MonoBehaviour obj, string url, string paramsVal, Action<bool, string> onComplete)
    {
        WWWForm Form = new WWWForm();
        Form.AddField("callParams", paramsVal);

        Hashtable header = new Hashtable();
        header.Add("Content-Type", "application/x-www-form-urlencoded");

        header.Add(VerificationKeyAlias, "VERIFICATION_KEY_PLACEHOLDER");
        header.Add(SessionIDAlias, ServerConstants.SessionID);

        WWW www = new WWW(url, Form.data, header);

        // The coroutine belongs to obj. If obj's GameObject is deactivated or destroyed, the
        // coroutine stops and onComplete is never called.
        obj.StartCoroutine(WaitForRequest(www, onComplete));
        return www;
    }

    static IEnumerator WaitForRequest(WWW www, Action<bool, string> onComplete)
    {
        yield return www;

        // check for errors
        if (www.error == null)
        {
            // Only a successful body is decrypted. On failure, the raw WWW error text is passed
            // with false.
            onComplete(true, ServerConstants.GetDecryptedText(www.text));
        }
        else
        {
            onComplete(false, www.error);
        }
    }
    #region InAppPurchase
    /// <summary>
    /// Reads the order id, purchase state and product id from the store's purchase JSON. It sends
    /// them with the raw purchase data and signature for server verification, then reports a status
    /// code, a message and the product id.
    /// </summary>
    public static void VerifyInappPurchase(MonoBehaviour obj, string purchaseData, string signature, Action<ServerConstants.ResponceStatusCodes, string, string> inAppVerifyCallback)
    {
        string orderID = string.Empty;
        int purchaseState = 0;
        bool sucessfull = false;
        string sku = string.Empty;
        try
        {
            Purchase tResponse = ServerConstants.GetValueFromJSON<Purchase>(purchaseData);
            purchaseState = tResponse.purchaseState;
            orderID = tResponse.orderId;
            sku = tResponse.productId;
        }
        catch (Exception)
        {
            inAppVerifyCallback(ServerConstants.ResponceStatusCodes.NoResponce, "Invalid responce from Google.", sku);
            // The flag set here makes the method return before any request is sent. sku is still
            // empty at this point because it is assigned last in the try.
            sucessfull = true;
        }
        if (sucessfull)
            return;
        string jSONObj = ServerConstants.GetJSONFromObject(RequestBuilder.GetInAppVerifyRequestObject(purchaseState, purchaseData, signature, orderID));



        ServerCallHandler.SendCallToServer(obj, ServerCallHandler.CONTROLLER_URL, jSONObj, (success, responce) =>
        {
            if (success)
            {
                try
                {
                    PrintMessageInLog("Done_VerifyInappPurchase: " + responce);
                    FinalServerResponse tResponse = ServerConstants.GetValueFromJSON<FinalServerResponse>(responce);

                    PrintMessageInLog("ResponseStatus: " + tResponse.ServerResponse.Response[ServerConstants.keyResponseStatus]);
                    var status = ServerConstants.GetValueFromJSON<ResponseStatus>(tResponse.ServerResponse.Response[ServerConstants.keyResponseStatus]);

                    const ServerConstants.ResponceStatusCodes statusCode = ServerConstants.ResponceStatusCodes.Success;
                    // Success is decided only by whether the info dictionary contains the integer
                    // key 1. The message passed on is the server's text for that key.
                    if (status.info.ContainsKey((int)statusCode))
                    {
                        inAppVerifyCallback(statusCode, status.info[(int)statusCode], sku);
                    }
                    else
                    {
                        PrintMessageInLog("VerifyInappPurchase Failed.");
                        // Any other server status is reported as NoResponce with the generic retry
                        // text, and the server's own code is dropped.
                        inAppVerifyCallback(ServerConstants.ResponceStatusCodes.NoResponce, ServerConstants.Responce_ServerTimedOut, sku);
                    }
                }
                catch (Exception e)
                {
                    // Unparsable reply text or a missing status entry ends up here and is reported
                    // the same way as an unsuccessful status.
                    Debug.LogError(e.ToString());
                    PrintMessageInLog("VerifyInappPurchase Failed.");
                    inAppVerifyCallback(ServerConstants.ResponceStatusCodes.NoResponce, ServerConstants.Responce_ServerTimedOut, sku);
                }
            }
            else
            {
                PrintMessageInLog("VerifyInappPurchase Failed.");
                // A false result from SendCallToServer means the request itself failed, so the
                // player is told to connect.
                inAppVerifyCallback(ServerConstants.ResponceStatusCodes.NoResponce, ServerConstants.Responce_NoInternetError, sku);
            }
        });
    }
    #endregion
    #region Leaderboard
    public static void LoadLeaderboard(MonoBehaviour obj, int leaderboardType, Action<ServerConstants.ResponceStatusCodes, string, LeaderBoard, List<LeaderBoardNewsBo>> leaderboardLoadedStatusCallback)
    {
        string jSONObj = ServerConstants.GetJSONFromObject(RequestBuilder.GetLeaderboardRequestObject(leaderboardType));

        ServerCallHandler.SendCallToServer(obj, ServerCallHandler.CONTROLLER_URL, jSONObj, (success, responce) =>
        {
            if (success)
            {
                try
                {
                    PrintMessageInLog("Done_LoadLeaderboard: " + responce);
                    FinalServerResponse tResponse = ServerConstants.GetValueFromJSON<FinalServerResponse>(responce);

                    PrintMessageInLog("ResponseStatus: " + tResponse.ServerResponse.Response[ServerConstants.keyResponseStatus]);
                    var status = ServerConstants.GetValueFromJSON<ResponseStatus>(tResponse.ServerResponse.Response[ServerConstants.keyResponseStatus]);

                    const ServerConstants.ResponceStatusCodes statusCode = ServerConstants.ResponceStatusCodes.Success;
                    if (status.info.ContainsKey((int)statusCode))
                    {
                        // The board and the news are separate JSON strings inside the response,
                        // each deserialized on its own. A failure parsing either one goes to the
                        // catch, and both results come back null.
                        LeaderBoard leaderBoard = ServerConstants.GetValueFromJSON<LeaderBoard>(tResponse.ServerResponse.Response[ServerConstants.keyLeaderBoard]);
                        List<LeaderBoardNewsBo> news = ServerConstants.GetValueFromJSON<List<LeaderBoardNewsBo>>(tResponse.ServerResponse.Response[ServerConstants.KeyLeaderBoardNews]);
                        leaderboardLoadedStatusCallback(statusCode, status.info[(int)statusCode], leaderBoard, news);
                    }
                    else
                    {
                        PrintMessageInLog("LoadLeaderboard Failed.");
                        // Every failure path passes null for both the board and the news, so
                        // callers must check them before use.
                        leaderboardLoadedStatusCallback(ServerConstants.ResponceStatusCodes.NoResponce, ServerConstants.Responce_ServerTimedOut, null, null);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    PrintMessageInLog("LoadLeaderboard Failed.");
                    leaderboardLoadedStatusCallback(ServerConstants.ResponceStatusCodes.NoResponce, ServerConstants.Responce_ServerTimedOut, null, null);
                }
            }
            else
            {
                PrintMessageInLog("LoadLeaderboard Failed.");
                leaderboardLoadedStatusCallback(ServerConstants.ResponceStatusCodes.NoResponce, ServerConstants.Responce_NoInternetError, null, null);
            }
        });
    }
    #endregion
}
