/*
 * Holds shared server settings and helpers: status codes, response table keys, player-facing error
 * messages, the mutable device and session values sent with requests, and the JSON and
 * text-scrambling routines. GetJSONFromObject encrypts outgoing payloads, and GetDecryptedText
 * reverses that on replies, so both ends must use the same key. GetValueFromJSON expects text that
 * has already been decrypted.
 */
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class ServerConstants
{
    public const bool IS_DEBUG_BUILD = false;
    #region

    public const int BuildType = 1;

    public const int AppType = 2600;

    public const string GAME_NAME = "Gunship_counter_shooter_update";

    public const string MarketGoogle = "google";

    public const string VerificationKey = "VERIFICATION_KEY_PLACEHOLDER";

    public const string PageName_Login = "gw3d_login.aspx";
    public const string PageName_Register = "gw3d_register.aspx";
    public const string PageName_GetWeapons = "gw3d_getweaponsList.aspx";
    public const string PageName_Store = "gw3d_store.aspx";
    public const string PageName_Refill = "gw3d_AvailstatsRefill.aspx";
    public const string PageName_Sync = "gw3d_sync.aspx";
    public const string PageName_MissionComplete = "gw3d_MissionCompleted.aspx";
    public const string PageName_Leaderboard = "gw3d_LeadersBoard.aspx";
    public const string PageName_InappGoldPurchase = "gw3d_inAppServerLogs.aspx";
    public const string PageName_ItemUpgrades = "gw3d_InappGoldPurchase.aspx";

    public const string responseStatusSuccess = "Success";
    public const string responseStatusFailure = "Failure";

    /// <summary>
    /// ServerCallHandler compares these numbers as integer keys in a reply's status info, so each
    /// code's number must match the server's.
    /// </summary>
    public enum ResponceStatusCodes
    {
        NoResponce = 0,
        Success = 1,
        ForceUpdateBuild = 2,
        UserDoesNotExist = 3,
        ServerBusy = 4,
        DuplicateValues_EMAIL_IMEI_NAME = 5,
        DuplicateEmail = 6,
        StoreNoItemFound = 7,
        StoreNotEnoughCash = 8,
        StoreNotEnoughGold = 9,
        EnergyHealthStatsAlreadyFull = 10,
        NotEnoughEnergy = 11,
        InvalidDatainSync = 12,
        NotEnoughHealth = 13,
        InAppFailed = 14,

        FailToupdate = 20
    }

    #endregion
    #region Tables keys
    public const string keyGangInfoKey = "Ganginfo";
    public const string keyAppInfoKey = "appInfo";
    public const string keyResponseStatus = "ResponseStatus";
    public const string keygetWeaponCategory = "weaponsList";
    public const string keyWeaponList = "weapons";
    public const string keyLeaderBoard = "LeaderBoard";
    public const string KeyLeaderBoardNews = "LeaderBoardNews";
    public const string KeyInAppPurchase = "InAppPurchase";

    public const int REFILL_TYPE_HEALTH = 1;

    public const int REFILL_TYPE_ENERGY = 2;

    public const int REFILL_TYPE_STAMINA = 3;
    #endregion


    #region Leaderboard

    public const int LEADERBOARD_TYPE_DAILY = 1;
    public const int LEADERBOARD_TYPE_WEEKLY = 2;
    public const int LEADERBOARD_TYPE_MONTHLY = 3;
    #endregion
    public const int SyncMissionStartStatus_SyncOnly = 0;
    public const int SyncMissionStartStatus_DeductEnergy = 1;
    #region Responce ConstMessages
    public const string Responce_NoInternetError = "Please connect to internet."; //message to display to player if server call fails
    public const string Responce_ServerTimedOut = "An Error occurred. Please retry."; //message to display to player if server call fails
    public const string Responce_ExceptionString = "An Error occurred. Please retry.";
    #endregion
    private const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
    /// <summary>
    /// On Android, ServerCallHandler.Awake replaces this with the device id or the android_id.
    /// </summary>
    public static string IMEI_VALUE = "testimei";
    /// <summary>
    /// Sent as a request header with every SendCallToServer call.
    /// </summary>
    public static string SessionID = "-1";

    public static string GetJSONFromObject(object val)
    {
        // The result is scrambled text, not readable JSON, and it is meant to be passed straight
        // to SendCallToServer.
        return GetEncryptedText(Newtonsoft.Json.JsonConvert.SerializeObject(val));
    }

    public static T GetValueFromJSON<T>(string json)
    {
        return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
    }


    /// <summary>
    /// Each character is XORed with every key character in turn, which equals a single XOR with all
    /// the key characters combined. With a two-character key of 'a' (0x61) and 'b' (0x62), the
    /// combined value is 0x03, so 'A' (0x41) becomes 'B' (0x42). The output has the same length as
    /// the input, and empty input gives an empty string.
    /// </summary>
    public static string GetEncryptedText(string text)
    {
        string s = text;

        var sb = new StringBuilder(s);
        var sb2 = new StringBuilder(s.Length);
        for (var i = 0; i < s.Length; i++)
        {
            var c = sb[i];

            for (var j = 0; j < EncryptionKey.Length; j++)
            {
                c = (char)(c ^ EncryptionKey[j]);


            }
            sb2.Append(c);
        }
        return sb2.ToString();
    }

    public static string GetDecryptedText(string text)
    {
        string s = text;
        //create storage for the revers operation
        var sb = new StringBuilder(s);
        var sb2 = new StringBuilder(s.Length);
        for (var i = 0; i < s.Length; i++)
        {
            //get the ith character
            var c = sb[i];

            // Applies the key characters in reverse order. Because XOR undoes itself and its order
            // does not matter, GetDecryptedText(GetEncryptedText(s)) returns s.
            for (var j = EncryptionKey.Length - 1; j >= 0; j--)
            {
                c = (char)(c ^ EncryptionKey[j]);

            }
            sb2.Append(c);
        }
        return sb2.ToString();
    }

    public static bool ValidateGangName(string name)
    {
        // Accepts 1 to 20 letters, digits, underscores or hyphens. gang_01 passes, while my gang
        // (which has a space) or any 21-character name fails. A null name makes Match throw.
        Regex alphaNumericRegex = new Regex("^[_A-Za-z0-9-]{1,20}$");
        var match = alphaNumericRegex.Match(name);
        return match.Success;
    }
}
