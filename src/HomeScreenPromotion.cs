/*
 * On Awake it registers itself as the static Instance. On Start it sets IsLoaded, then runs the
 * promotion start hook, the more-button setup and the exit-popup home-view notice, in that order.
 */
using UnityEngine;

public class HomeScreenPromotion : MonoBehaviour {
    
    public static HomeScreenPromotion Instance = null;
    public Renderer MoreButtonRenderer;
    public static bool IsLoaded;
    
    void Awake(){
        Instance = this;
    }

    void Start() {
        if (!IsLoaded) {
            IsLoaded = true;
        }
        PRIDALIN.Promotion.PRIDALINPromotion.Instance.AtGameStart();
        MoreButtonManager.instance.SetMoreButton (MoreButtonRenderer);
        PRIDALINExitPopupInteraction.HomeViewStarted();
    }

    void Update() {
    }
}
