// Stand-in for the phone store's billing plug-in: unpaid unless a test sets Paid; a paid answer carries the store's JSON.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

public static class Billing
{
	public static bool Paid;
	public static void Purchase(string sku, Action<bool, string, string> callback)
	{
		if (!Paid) { Debug.Log("Billing: " + sku + " not paid"); callback(false, null, null); return; }
		string data = JsonSerializer.Serialize(new { orderId = "GPA." + Guid.NewGuid(), productId = sku,
			purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), purchaseState = 0 });
		callback(true, data, Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(data))));
	}
}
