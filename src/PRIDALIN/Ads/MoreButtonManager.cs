using UnityEngine;
using PRIDALIN.Promotion;

public class MoreButtonManager : MonoBehaviour
{
	private static MoreButtonManager m_Instance = null;

	// Created on first access and kept across scene loads, as PRIDALINAdmanager is.
	public static MoreButtonManager instance {
		get {
			if (m_Instance == null) {
				GameObject go = new GameObject ("MoreButtonManager");
				m_Instance = go.AddComponent<MoreButtonManager> ();
				PRIDALINHandling.MakeChildOfPRIDALIN (go.transform);
				DontDestroyOnLoad (go);
			}
			return m_Instance;
		}
	}

	// The more button's collider; the in-house interstitial turns it off while it shows.
	public Collider collider;

	public void SetMoreButton (Renderer moreButtonRenderer)
	{
		collider = moreButtonRenderer.GetComponent<Collider> ();
		PRIDALINPromotion.Instance.SetMoreBtnRenderer (moreButtonRenderer);
	}
}
