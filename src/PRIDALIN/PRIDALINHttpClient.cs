/*
 * Wraps a Unity WWW request to one URL. A body stored with SendData turns GetResponse into a POST
 * carrying a Content-Type header, and otherwise the request is a GET. The request is handed to
 * PRIDALINHttpClientMonoBehaviour.Send, and its completion reports success to the caller.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace PRIDALIN
{
		public class PRIDALINHttpClient
		{
				/// <summary>
				/// Read when GetResponse builds a POST, so set it before that call.
				/// </summary>
				public string ContentType = "text/xml";

				private string URL = string.Empty;
				private byte[] DataToSend;
	
				public delegate void OnResponseFailure (WWW www, bool failure);
				public delegate void OnResponseResponse (WWW www, bool success);
				public OnResponseFailure onResponseFailure;

				public PRIDALINHttpClient (string url)
				{
						URL = url;
				}

				/// <summary>
				/// Only stores the body as UTF-8; nothing is sent until GetResponse runs.
				/// </summary>
				public void SendData (string data)
				{
						DataToSend = Encoding.UTF8.GetBytes (data);
				}

				public void SendData (byte[] data)
				{
						DataToSend = data;
				}

				public void TryToGetNewResponse (OnResponseFailure onResponse)
				{
						WWW www = null;
						
						if (DataToSend != null) {
								www = new WWW (URL);
						}
				}

				public void GetResponse (OnResponseResponse onResponseResponse)
				{
						WWW www = null;
						if (DataToSend == null) {
								www = new WWW (URL);
						} else {
								var headers = new Dictionary<string, string> ();
								headers.Add ("Content-Type", ContentType);
				
								www = new WWW (URL, DataToSend, headers);
						}

						PRIDALINHttpClientMonoBehaviour.Instance.Send (www, 
																										 (text, error) => {
																												 // The text argument from Send is ignored; success
																												 // here rests on the error alone.
																												 onResponseResponse (www, null == error);
																										 });
				}
		}
}
