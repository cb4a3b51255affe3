// Stand-in for the engine's Java bridge, playing an Android phone without telephony.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string cls;
		public AndroidJavaObject(string className, params object[] args) { cls = className; }
		public T Call<T>(string methodName, params object[] args) => (T)Do(methodName, args);
		public T CallStatic<T>(string methodName, params object[] args) => (T)Do(methodName, args);
		public T GetStatic<T>(string fieldName) => (T)Do(fieldName, null);
		/// <summary>
		/// Only the activity, its content resolver and the android_id lookup are answered; every
		/// other call throws, unlike the engine's bridge, which reaches any Java member.
		/// </summary>
		object Do(string m, object[] a) => (cls + "." + m) switch
		{
			"com.unity3d.player.UnityPlayer.currentActivity" => new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity"),
			"com.unity3d.player.UnityPlayerActivity.getContentResolver" => new AndroidJavaObject("android.content.ContentResolver"),
			"android.provider.Settings$Secure.getString" when a.Length == 2 && a[0] is AndroidJavaObject r
				&& r.cls == "android.content.ContentResolver" && "android_id".Equals(a[1]) => AndroidId(),
			_ => throw new Exception("java.lang.UnsupportedOperationException: " + cls + "." + m + " is not available on this phone")
		};
		static string AndroidId()
		{
			string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim().ToLowerInvariant() : "";
			if (id.Length < 16) id = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
			return id[..16];
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
