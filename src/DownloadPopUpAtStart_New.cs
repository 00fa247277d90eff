/*
 * Fetches one game entry from a remote service once per app run and, if the entry has both a name
 * and a package id, shows the popup with that name after two seconds. The static shown flag gates
 * the fetch, and LoadAndShow downloads, parses and displays the entry. PopupSelection buttons then
 * call OpenGameInMarket and AnimateUpAndDestroy to use the stored link and close the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ANMiniJSON;

/// <summary>
/// This Will display A More Games popup.
/// You can add this popup to your first scene by simply drag and drop this prefab 
/// You can just customise the appearence of this Popup without breaking any core script
/// </summary> 

public class DownloadPopUpAtStart_New : MonoBehaviour
{
    public GameObject MoreGamePopup;
    public TextMesh myGameName; 
    public Transform GameNameParent;
    public GameObject TranspernetBG;
    public Transform TargetPosition;
 
    private string GameLink = string.Empty;
    private float CurrentLength = 0;
    public float MaximumLength = 20; 
    private Vector3 StartPos;
    private Vector3 GameNameScale = Vector3.zero;
  
    /// <summary>
    /// Static, so it survives scene reloads and only the first Start in a run begins the fetch.
    /// </summary>
    public static bool shown = false;
    void Start()
    {
        // Hidden up front so nothing shows until a usable entry has arrived.
        MoreGamePopup.SetActive(false);
        if (!shown)
        {
            shown = true;
            StartCoroutine(LoadAndShow());
        }

    }

    IEnumerator LoadAndShow()
    {
        WWW www = new WWW("http://moregames.example/MoreGamesService.aspx");

        yield return www;

        // A reply of three characters or fewer counts as no data.
        if (www.error == null && www.text.Length > 3)
        {
            string data = www.text;


            if (www.error == null)
            {

                Dictionary<string, object> decoded = Json.Deserialize(data) as Dictionary<string, object>;
                object gameName = string.Empty;
                object gameLink = string.Empty;
                // Both keys are required; if either is missing or the reply is not a JSON object,
                // the coroutine ends without showing anything.
                if (decoded!=null && decoded.TryGetValue("Name", out gameName) && decoded.TryGetValue("PackageName", out gameLink))
                {
                    // Turns the package id into a store-details URI for OpenGameInMarket to open.
                    gameLink = "market://details?id=" + gameLink;
                    GameLink =  (string)gameLink;
                }
                else
                {
                    yield break;
                }
                 yield return new WaitForSeconds(2);  

                MoreGamePopup.SetActive(true);
                StartPos = MoreGamePopup.transform.localPosition;
                 
                MoreGamePopup.SetActive(true);
                TranspernetBG.SetActive(true);
                 
                CurrentLength = ((string)gameName).Length;
                // Long names are shrunk to fit: a 25-character name with MaximumLength 20 gives a
                // scale of 20/25 = 0.8 on x and y.
                if (CurrentLength > MaximumLength)
                {
                      float RelativeLength = MaximumLength / CurrentLength;
                      GameNameScale.x = GameNameScale.y = RelativeLength;
                      GameNameParent.localScale = GameNameScale;
                }
                myGameName.text = (string)gameName;
            }
        }
    }
                                    
     
    public void AnimateUpAndDestroy()
    {
        MoreGamePopup.SetActive(false);
        Invoke("EnableInput", 0.1f);
        // Destroys the whole GameObject after 0.1 s, so the popup does not come back in this
        // scene.
        Destroy(gameObject, 0.1f);
    }

    void EnableInput()
    {
    }

     public void OpenGameInMarket()
    {
        Application.OpenURL(GameLink);
    }
}
