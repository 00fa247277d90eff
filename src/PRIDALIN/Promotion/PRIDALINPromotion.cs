using UnityEngine;
using PRIDALIN;

namespace PRIDALIN.Promotion
{
	public class PRIDALINPromotion : PRIDALINSingleton<PRIDALINPromotion>
	{

		public delegate void OnLoadedMoreButtonTextures ();

		public OnLoadedMoreButtonTextures onLoadedMoreButtonTextures;

		// Shown by the start alert once a run; set by the scene.
		public AlertData alertData;

		// The more button's texture; set by the scene.
		public Texture2D moreBtnTexture;

		private Renderer m_MoreBtnRenderer;
		private Camera m_AlertCamera;
		private bool m_IsPromotionalInputDisabled = true;

		private static bool m_IsAlertShown = false;

		public bool IsPromotionalInputDisabled {
			get {
				return m_IsPromotionalInputDisabled;
			}
		}

		void Start ()
		{
			DontDestroyOnLoad (gameObject);
			if (moreBtnTexture != null) {
				ApplyMoreBtnTexture ();
				if (onLoadedMoreButtonTextures != null) {
					onLoadedMoreButtonTextures ();
				}
			}
		}

		void Update ()
		{
			if (m_IsPromotionalInputDisabled) {
				return;
			}
			// Game input is off while the alert shows, so the taps are read from Input directly.
			if (Input.GetMouseButtonUp (0)) {
				RaycastHit hit;
				if (Physics.Raycast (m_AlertCamera.ScreenPointToRay (Input.mousePosition), out hit)) {
					if (hit.transform.name == "PRIDALINStartAlert_Yes_Btn") {
						PRIDALINStartAlert.Instance.Action ();
					} else if (hit.transform.name == "PRIDALINStartAlert_No_Btn") {
						PRIDALINStartAlert.Instance.Close ();
					}
				}
			}
		}

		// Turns game input off and takes the alert's taps through its camera.
		public void EnablePromotionalInteraction (Camera alertCamera)
		{
			m_AlertCamera = alertCamera;
			m_IsPromotionalInputDisabled = false;
			InputX.enabled = false;
		}

		public void DisablePromotionInteraction ()
		{
			m_IsPromotionalInputDisabled = true;
			m_AlertCamera = null;
			InputX.enabled = true;
		}

		public void AtGameStart ()
		{
			if (!m_IsAlertShown && alertData != null && PRIDALINStartAlert.Instance != null) {
				m_IsAlertShown = true;
				PRIDALINStartAlert.Instance.Show (alertData);
			}
		}

		// Back on the home view opens the exit popup.
		public void AtGameExit ()
		{
			if (!PRIDALINExitPopupInteraction.IsHomeView) {
				return;
			}
			ExitPopManager exitPopManager = FindObjectOfType<ExitPopManager> ();
			if (exitPopManager != null && !exitPopManager.MainPopUp.gameObject.activeSelf) {
				exitPopManager.PopUpExit ();
				AndroidHardwareBack.CurrentGameStatus = "YesNoConfirm";
			}
		}

		public void SetMoreBtnRenderer (Renderer moreBtnRenderer)
		{
			m_MoreBtnRenderer = moreBtnRenderer;
			ApplyMoreBtnTexture ();
		}

		public bool CanShowMoreBtn ()
		{
			return moreBtnTexture != null;
		}

		void ApplyMoreBtnTexture ()
		{
			if (moreBtnTexture != null && m_MoreBtnRenderer != null) {
				m_MoreBtnRenderer.material.mainTexture = moreBtnTexture;
			}
		}
	}
}
