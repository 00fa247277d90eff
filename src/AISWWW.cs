/*
 * Fetches a URL through a Unity coroutine and keeps the bytes on disk, so a later request with the
 * same URL, body, headers and version is served from the file. Each AISWWW only holds request
 * settings. Load passes it to one persistent AISWWWRoutines object, which checks the cache, or
 * else runs a WWW request and saves the result. Results land in error, text and bytes just before
 * the callback runs, and progress is updated each frame of a download.
 */
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Downloads a URL through a coroutine and caches the bytes on disk. The key is the hash of the URL
/// (with any form data and headers) plus the version, so changing the version forces a new download.
/// </summary>
public class AISWWW
{
		/// <summary>
		/// Filled once per process. Each constructor fills it because ProcessRoutine builds file
		/// names from it without checking it.
		/// </summary>
		private static string PathOfCache = null;

		string m_url;
		string m_version;
		byte[] m_formData;
		Dictionary<string, string> m_headers = new Dictionary<string, string> ();

		public AISWWW (string url, byte[] data, Dictionary<string, string> headers, string version = "1")
		{
				CreateCacheDirectoryIfNotExist ();

				m_url = url;
				m_version = version;
				m_formData = data;
				m_headers = headers;
		}

		public AISWWW (string url, string version = "1")
		{
				CreateCacheDirectoryIfNotExist ();
		
				m_url = url;
				m_version = version;
				m_formData = null;
				m_headers = null;
		}

		public AISWWW (string url, WWWForm form, string version = "1")
		{
				CreateCacheDirectoryIfNotExist ();
	
				m_url = url;
				m_version = version;
				m_formData = form.data;
				m_headers = null;
		}

		public AISWWW (string url, WWWForm form, Dictionary<string, string> headers, string version = "1")
		{
				CreateCacheDirectoryIfNotExist ();

				m_url = url;
				m_version = version;
				m_formData = form.data;
				m_headers = headers;
		}

		public static string GetPathOfCache ()
		{
				CreateCacheDirectoryIfNotExist ();
				return PathOfCache;
		}

		private static void CreateCacheDirectoryIfNotExist ()
		{
				if (string.IsNullOrEmpty (PathOfCache)) {
						PathOfCache = Application.persistentDataPath + "/AISWWWCache/";
						if (!Directory.Exists (PathOfCache)) {
								Directory.CreateDirectory (PathOfCache);
						}
				}
		}

		public delegate void OnLoaded ();

		public void Load (OnLoaded onLoaded)
		{
				#region COROUTINE
	
				// On a cache hit the callback runs before Load returns, because a coroutine runs
				// up to its first yield at once. With a null onLoaded the properties are never
				// set.
				AISWWWRoutines.Instance.Process (this, (loadError, loadedBytes) => {
						if (onLoaded != null) {
								if (!string.IsNullOrEmpty (loadError)) {
										error = loadError;
										text = null;
										bytes = null;
								} else {
										error = null;
										bytes = loadedBytes;
										// Downloaded and cached bytes alike are decoded as UTF-8
										// text.
										text = Encoding.UTF8.GetString (bytes);
								}
								onLoaded ();
						}
				});

				#endregion
		}

		#region COROUTINE
		
		public float progress {
				get;
				private set;
		}
	
		public string error {
				get;
				private set;
		}

		public string text {
				get;
				private set;
		}

		public byte[] bytes {
				get;
				private set;
		}

		#endregion
		
		public class AISWWWRoutines : MonoBehaviour
		{
				#region COROUTINE
					
				private static AISWWWRoutines m_instance;

				/// <summary>
				/// Made on first use on a GameObject that is kept across scene loads, so downloads
				/// survive scene changes.
				/// </summary>
				public static AISWWWRoutines Instance {
						get {
								if (m_instance == null) {
										GameObject go = new GameObject ("AISWWWRoutines");
										m_instance = go.AddComponent<AISWWWRoutines> ();
										DontDestroyOnLoad (go);
								}
								return m_instance;
						}
				}

				public delegate void OnProcessDone (string error, byte[] bytes);

				public void Process (AISWWW www, OnProcessDone onProcessDone)
				{
						StartCoroutine (ProcessRoutine (www, onProcessDone));
				}

				IEnumerator ProcessRoutine (AISWWW www, OnProcessDone onProcessDone)
				{
					
						#region Create Acccess To Cache
						// The form data and headers join the URL in the key, so two requests to one
						// URL with different data are cached apart.
						string key = www.m_url;
						if (www.m_formData != null) key += System.Convert.ToBase64String (www.m_formData);
						// string.Join writes each header as "[key, value]", so the order of the
						// headers also changes the key.
						if (www.m_headers != null) key += string.Join ("&", www.m_headers);
						int id = key.GetHashCode ();
						// Example: a key hashing to -1234 with version "2" gives the file -1234_2
						// in the cache folder.
						var fileName = PathOfCache + id + "_" + www.m_version;
						if (File.Exists (fileName)) {
								var data = File.ReadAllBytes (fileName);
								onProcessDone (null, data);

								yield break;
						}
						#endregion

						WWW request = null;
						// No body and no headers makes a GET, and a body alone makes a POST. Any
						// headers are sent together with the body, which may be null.
						if (www.m_headers == null && www.m_formData == null) {
								request = new WWW (www.m_url);
						} else if (www.m_headers == null && www.m_formData != null) {
								request = new WWW (www.m_url, www.m_formData);
						} else if (www.m_headers != null) {
								request = new WWW (www.m_url, www.m_formData, www.m_headers);
						}

						while (!request.isDone) {
								www.progress = request.progress;
								yield return null;
						}

						if (!string.IsNullOrEmpty (request.error)) {
								onProcessDone (request.error, null);
						} else {
								#region CACHE

								// Only responses without an error are cached, and the callback
								// runs before the file is written.
								onProcessDone (null, request.bytes);
				
				
								File.WriteAllBytes (fileName, request.bytes);
				
								#endregion
						}
						request.Dispose ();
				}
		
				#endregion
		}
}
