// Part of the stand-in for the Unity engine (not Unity's code): WWW does a real HTTP request with
// System.Net.Http, started when it is made, through the proxy named by HTTP_PROXY/http_proxy.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		readonly StringBuilder fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0)
				fields.Append('&');
			fields.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public byte[] data
		{
			get { return Encoding.UTF8.GetBytes(fields.ToString()); }
		}

		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}
	}

	public class WWW : IDisposable
	{
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;
		string failure;
		byte[] body = new byte[0];
		Dictionary<string, string> received = new Dictionary<string, string>();

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData) : this(url, postData, null) { }

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			Task.Run(() => Fetch(postData, headers));
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0f; } }
		public string error { get { return done ? failure : null; } }
		public byte[] bytes { get { return done ? body : new byte[0]; } }
		public string text { get { return done ? Encoding.UTF8.GetString(body) : ""; } }
		public Dictionary<string, string> responseHeaders { get { return done ? received : new Dictionary<string, string>(); } }

		async Task Fetch(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				using (var handler = new HttpClientHandler())
				using (var client = new HttpClient(handler))
				{
					string proxy = Proxy(new Uri(url).Host);
					if (proxy != null)
						handler.Proxy = new WebProxy(proxy);
					else
						handler.UseProxy = false;

					var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
					string contentType = "application/x-www-form-urlencoded";
					if (headers != null)
						foreach (var h in headers)
						{
							if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
								contentType = h.Value;
							else
								request.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					if (postData != null)
					{
						request.Content = new ByteArrayContent(postData);
						request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
					}

					using (var response = await client.SendAsync(request, cancel.Token))
					{
						body = await response.Content.ReadAsByteArrayAsync(cancel.Token);
						var heads = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
						foreach (var h in response.Headers)
							heads[h.Key] = string.Join(", ", h.Value);
						foreach (var h in response.Content.Headers)
							heads[h.Key] = string.Join(", ", h.Value);
						heads["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
						received = heads;
						if (!response.IsSuccessStatusCode)
							failure = ((int)response.StatusCode + " " + response.ReasonPhrase).Trim();
					}
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
			done = true;
		}

		// HTTP_PROXY/http_proxy for every host but those that NO_PROXY/no_proxy lists (names or domain suffixes).
		static string Proxy(string host)
		{
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy");
			string noProxy = Environment.GetEnvironmentVariable("NO_PROXY") ?? Environment.GetEnvironmentVariable("no_proxy");
			if (string.IsNullOrEmpty(proxy))
				return null;
			if (noProxy != null)
				foreach (string entry in noProxy.Split(','))
				{
					string n = entry.Trim().TrimStart('.');
					if (n == "*" || (n.Length > 0 && (host == n || host.EndsWith("." + n))))
						return null;
				}
			return proxy.Contains("://") ? proxy : "http://" + proxy;
		}

		public void Dispose()
		{
			cancel.Cancel();
		}
	}
}
