/*
 * Holds a banner ID and an interstitial ID as plain strings.
 */
using UnityEngine;

public struct AdmobIDs
{
	public string BannerID;
	public string InterstitialID;
}
