// Stand-in for the Google Mobile Ad plugin (GoogleMobileAd, GoogleMobileAdBanner and the
// UnionAssets.FLE events), an outside plugin that can't be had here. A plain stand-in: there is
// no ad network, so a load completes on a later frame and fires the plugin's events by name.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnionAssets.FLE;

namespace UnionAssets.FLE
{
	public class CEvent
	{
	}

	public class EventListeners
	{
		private readonly Dictionary<string, List<Action<CEvent>>> handlers = new Dictionary<string, List<Action<CEvent>>> ();

		public void Add (string name, Action<CEvent> handler)
		{
			List<Action<CEvent>> list;
			if (!handlers.TryGetValue (name, out list)) {
				list = new List<Action<CEvent>> ();
				handlers [name] = list;
			}
			list.Add (handler);
		}

		public void Dispatch (string name)
		{
			List<Action<CEvent>> list;
			if (!handlers.TryGetValue (name, out list)) {
				return;
			}
			CEvent e = new CEvent ();
			foreach (Action<CEvent> handler in list.ToArray ()) {
				handler (e);
			}
		}

		public void Clear ()
		{
			handlers.Clear ();
		}
	}
}

public static class GoogleMobileAd
{
	// Set to make every banner and interstitial load fail (read when the load completes).
	public static bool LoadsFail = false;

	public static bool IsInited { get; private set; }
	public static string BannersUnitID { get; private set; }
	public static string InterstisialsUnitID { get; private set; }
	public static int InterstitialsShown { get; private set; }

	private static readonly EventListeners listeners = new EventListeners ();
	private static GoogleMobileAdDriver driver;
	private static bool interstitialReady;
	private static int nextBannerId = 1;

	// Not in the plugin: lets a host start a fresh session (listeners, state and the fail switch).
	public static void Reset ()
	{
		LoadsFail = false;
		IsInited = false;
		interstitialReady = false;
		BannersUnitID = null;
		InterstisialsUnitID = null;
		InterstitialsShown = 0;
		listeners.Clear ();
		nextBannerId = 1;
	}

	public static void Init ()
	{
		IsInited = true;
		Debug.Log ("GoogleMobileAd: Init");
	}

	public static void SetBannersUnitID (string android, string ios, string wp8)
	{
		BannersUnitID = android;
	}

	public static void SetInterstisialsUnitID (string android, string ios, string wp8)
	{
		InterstisialsUnitID = android;
	}

	public static void AddTestDevice (string deviceId)
	{
	}

	public static void addEventListener (string name, Action<CEvent> handler)
	{
		listeners.Add (name, handler);
	}

	public static void LoadInterstitialAd ()
	{
		Later (delegate {
			if (LoadsFail) {
				interstitialReady = false;
				listeners.Dispatch ("on_interstitial_ad_failed_loading");
			} else {
				interstitialReady = true;
				listeners.Dispatch ("on_interstitial_ad_loaded");
			}
		});
	}

	// The ad is shown and dismissed at once: on_interstitial_ad_closed fires before this returns.
	public static void ShowInterstitialAd ()
	{
		if (!interstitialReady) {
			Debug.Log ("GoogleMobileAd: no interstitial loaded to show");
			return;
		}
		interstitialReady = false;
		InterstitialsShown++;
		Debug.Log ("GoogleMobileAd: showing interstitial " + InterstisialsUnitID);
		listeners.Dispatch ("on_interstitial_ad_closed");
	}

	public static GoogleMobileAdBanner CreateAdBanner (TextAnchor anchor, GADBannerSize size)
	{
		return new GoogleMobileAdBanner (nextBannerId++, anchor, size);
	}

	// Runs the action on a later frame, from a hidden driver object kept across scene loads.
	internal static void Later (Action action)
	{
		if (driver == null) {
			GameObject go = new GameObject ("GoogleMobileAdDriver");
			go.hideFlags = HideFlags.HideInHierarchy;
			UnityEngine.Object.DontDestroyOnLoad (go);
			driver = go.AddComponent<GoogleMobileAdDriver> ();
		}
		driver.StartCoroutine (NextFrame (action));
	}

	private static IEnumerator NextFrame (Action action)
	{
		yield return null;
		action ();
	}
}

public class GoogleMobileAdDriver : MonoBehaviour
{
}

public class GoogleMobileAdBanner
{
	public readonly int id;
	public readonly TextAnchor anchor;
	public readonly GADBannerSize size;
	public bool ShowOnLoad = true;

	private readonly EventListeners listeners = new EventListeners ();

	public GoogleMobileAdBanner (int id, TextAnchor anchor, GADBannerSize size)
	{
		this.id = id;
		this.anchor = anchor;
		this.size = size;
	}

	public void addEventListener (string name, Action<CEvent> handler)
	{
		listeners.Add (name, handler);
	}

	public void ForceRefresh ()
	{
		Load ();
	}

	public void Refresh ()
	{
		Load ();
	}

	public void Show ()
	{
		Debug.Log ("GoogleMobileAdBanner: showing banner " + id + " (" + size + ", " + anchor + ")");
	}

	public void Hide ()
	{
		Debug.Log ("GoogleMobileAdBanner: hiding banner " + id);
	}

	private void Load ()
	{
		GoogleMobileAd.Later (delegate {
			if (GoogleMobileAd.LoadsFail) {
				listeners.Dispatch ("on_banner_ad_failed_loading");
			} else {
				listeners.Dispatch ("on_banner_ad_loaded");
				if (ShowOnLoad) {
					Show ();
				}
			}
		});
	}
}
