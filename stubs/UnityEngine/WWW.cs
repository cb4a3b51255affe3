// Stand-in for the engine's WWW and WWWForm: a real, synchronous HTTP POST.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly List<string> fields = new();
		public void AddField(string fieldName, string value) => fields.Add(WebUtility.UrlEncode(fieldName) + "=" + WebUtility.UrlEncode(value));
		public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient http = new() { Timeout = TimeSpan.FromSeconds(10) };
		public bool isDone { get; }
		public string text { get; } = "";
		public string error { get; }
		/// <summary>
		/// The request runs to completion inside the constructor, so isDone is already true;
		/// Unity's WWW downloads in the background.
		/// </summary>
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			try
			{
				var body = new ByteArrayContent(postData ?? new byte[0]);
				var req = new HttpRequestMessage(HttpMethod.Post, url) { Content = body };
				foreach (DictionaryEntry h in headers)
				{
					string k = h.Key.ToString(), v = h.Value?.ToString();
					if (k.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) body.Headers.TryAddWithoutValidation(k, v);
					else req.Headers.TryAddWithoutValidation(k, v);
				}
				using var res = http.Send(req);
				text = res.Content.ReadAsStringAsync().Result;
				if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
			}
			catch (Exception e) { error = (e as AggregateException)?.InnerException?.Message ?? e.Message; }
			isDone = true;
		}
		public void Dispose() { }
	}
}
