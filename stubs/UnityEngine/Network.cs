// Part of the stand-in for the Unity engine (not Unity's code): WWW does a real HTTP request with
// System.Net.Http, started when it is made, through the proxy named by HTTP_PROXY/http_proxy.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		public byte[] data
		{
			// Always an empty array in this stub, unlike Unity, where data holds the form's fields
			// encoded for posting.
			get { return new byte[0]; }
		}
	}

	public class WWW : IDisposable
	{
		volatile bool done;
		string failure;
		byte[] body = new byte[0];

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData) : this(url, postData, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url;
			Task.Run(() => Fetch(postData, headers));
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		/// <summary>
		/// Only 0 or 1 here, while Unity reports the fraction downloaded as the request runs.
		/// </summary>
		public float progress { get { return done ? 1f : 0f; } }
		public string error { get { return done ? failure : null; } }
		public byte[] bytes { get { return done ? body : new byte[0]; } }
		public string text { get { return done ? Encoding.UTF8.GetString(body) : ""; } }

		async Task Fetch(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				using (var handler = new HttpClientHandler())
				using (var client = new HttpClient(handler))
				{
					string proxy = Proxy();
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

					using (var response = await client.SendAsync(request))
					{
						body = await response.Content.ReadAsByteArrayAsync();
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

		// Lets go of the answer's bytes, as Unity frees its native buffers.
		public void Dispose()
		{
			body = new byte[0];
		}

		// HTTP_PROXY/http_proxy, for every host.
		static string Proxy()
		{
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy");
			if (string.IsNullOrEmpty(proxy))
				return null;
			return proxy.Contains("://") ? proxy : "http://" + proxy;
		}
	}
}
