/*
 * Shows the More button once the promotion system allows it. Start sends the game back to scene 0
 * if PRIDALINPromotion has no instance; otherwise it passes the button renderer to
 * PRIDALINPromotion. OnEnable hides the button, shows it at once if possible, and re-checks
 * whenever the more-button textures finish loading. OnDisable removes that handler.
 */
using UnityEngine;
using PRIDALIN.Promotion;

public class WebserviceDemo : MonoBehaviour 
{
	public Renderer moreBtnRenderr;
    
    public GameObject MoreBtn;




	// Use this for initialization
	void Start () 
	{
        
        
        if (!PRIDALINPromotion.Instance)
        {
            Application.LoadLevel(0);
            return;
        }

		PRIDALINPromotion.Instance.SetMoreBtnRenderer (moreBtnRenderr);





	}
	
    /// <summary>
    /// Unity calls OnEnable before Start, so this can run before the missing-instance check in
    /// Start, which is why it tests the instance itself.
    /// </summary>
    private void OnEnable()
    {



        MoreBtn.SetActive(false);


        if (PRIDALINPromotion.Instance)
        {

            ShowMoreBtn();
            // Subscribing here and unsubscribing in OnDisable keeps at most one handler attached
            // per enable cycle.
            PRIDALINPromotion.Instance.onLoadedMoreButtonTextures += ShowMoreBtn;
           
        }
    }
    private void OnDisable()
    {
        if (PRIDALINPromotion.Instance)
        {
          
            PRIDALINPromotion.Instance.onLoadedMoreButtonTextures -= ShowMoreBtn;
        }
    }




    void ShowMoreBtn()
    {
        if (PRIDALINPromotion.Instance.CanShowMoreBtn())
        {
            MoreBtn.SetActive(true);

        }
    }
   
   
   
}
