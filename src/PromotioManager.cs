/*
 * A home-screen promotion hook held in the static Instance. On Start it reports the home view as
 * started and hands its renderer to MoreButtonManager. It also exposes calls that show or hide the
 * more-button camera object and report that the home view has ended.
 */
using UnityEngine;

public class PromotioManager : MonoBehaviour {

    public Renderer MoreButtonRenderer;

    public GameObject MoreButtonCam;

    public static PromotioManager Instance;

    void Awake() {
        Instance = this;
    }

    void Start() {
        HomeViewStarted();
        MoreButtonManager.instance.SetMoreButton(MoreButtonRenderer);
    }

    public void HideMoreButton() {
        MoreButtonCam.SetActive(false);
    }
    
    public  void ShowMoreButton() {
        MoreButtonCam.SetActive(true);
    }

    public void HomeViewStarted() {
        PRIDALIN.Promotion.PRIDALINPromotion.Instance.AtGameStart();
        PRIDALINExitPopupInteraction.HomeViewStarted();
        
        print("Home View Started");
    }

    public void HomeViewEnded() {
        PRIDALINExitPopupInteraction.HomeViewEnded();
    }
}
