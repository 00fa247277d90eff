/*
 * Shows a full-screen promotional alert made of TextMesh labels and tinted renderers. It slides
 * the panel in and out and opens a link when the user confirms. Show stores the AlertData and
 * fills texts and colours through SetUp. It only activates and animates the panel when
 * PRIDALINPromotion reports promotional input as disabled, but it calls ShowAds(false) either way.
 * Close and Action only respond while CanInteract is true, and both animation coroutines clear
 * that flag while the panel moves. One instance survives scene loads, and later copies destroy
 * themselves in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PRIDALIN;
using PRIDALIN.Ads;



namespace PRIDALIN.Promotion
{
    public class PRIDALINStartAlert : PRIDALINSingleton<PRIDALINStartAlert> {

        //--------------------------------------------------------------//
        /// VARIABLES
        //--------------------------------------------------------------//

        public TextMesh Title;
        public TextMesh Message;
        public TextMesh No;
        public TextMesh Yes;

        public Renderer TitleRenderer;
        public Renderer ButtonRenderer;
        public Renderer MainBGRenderer;
        public float MaxMessageSize;
        public Transform CommonParent;
        public Camera ThisCamera;
        /// <summary>
        /// Set by the first instance to wake; Awake destroys the GameObject of any later copy.
        /// </summary>
        public static PRIDALINStartAlert Instance;

        public bool DataLoaded;

        public  PRIDALINPromotionElement AssignedElement;
        /// <summary>
        /// False while a show or hide animation runs, so Close and Action ignore taps in the middle
        /// of a slide.
        /// </summary>
        bool CanInteract=true;
        bool isFirstTime=true;
        /// <summary>
        /// The AlertData from the last Show call. Action reads its url, and SetUp reads its
        /// gameName.
        /// </summary>
        public AlertData alertdata;

        //======================================================================================================
        //---------------USED TO FIND REFERENCES IN EDITOR-----
        void OnDrawGizmos()
        {

            // Runs when the editor draws gizmos and fills empty references by looking up fixed
            // child paths, so those names must match the prefab hierarchy exactly.
            if (ThisCamera == null)
            {
                ThisCamera = transform.FindChild("Camera").GetComponent<Camera>();
            }
            if(CommonParent==null)
            {
                CommonParent=transform.FindChild("CommonParent");
               
            }
            // Title acts as the marker for the whole set: when it is null, all six other label and
            // renderer references are looked up again together.
            if(Title==null)
            {
                Title = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_Title_Text").GetComponent<TextMesh>();
                Message = transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_Message").GetComponent<TextMesh>();
                No=transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_No_Btn").FindChild("Label_Text").GetComponent<TextMesh>();
                Yes = transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_Yes_Btn").FindChild("Label_Text").GetComponent<TextMesh>();

                TitleRenderer=transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_UpperPanel").GetComponent<Renderer>();
                // The button tint is applied through the No button's renderer only. The Yes button
                // follows it only if both share one material.
                ButtonRenderer=transform.FindChild("CommonParent").FindChild("Btns").FindChild("PRIDALINStartAlert_No_Btn").GetComponent<Renderer>();
                MainBGRenderer=transform.FindChild("CommonParent").FindChild("PRIDALINStartAlert_BG").GetComponent<Renderer>();
            }
        }
        void Awake()
        {
            // Singleton guard: the first instance keeps the static handle, and any later one
            // removes its own GameObject.
            if (Instance == null)
            {
                Instance = this;
            }
            else if (Instance != this)
            {
                Destroy(this.gameObject);
            }
        }
        void Start()
        {
            // The alert starts hidden and persists across scene loads; only Show makes it active
            // again.
            this.gameObject.SetActive(false);
            DontDestroyOnLoad(this.gameObject);
            PRIDALINHandling.MakeChildOfPRIDALIN(transform);
           
        }
        
        

       

        //========================================================================

        IEnumerator AnimateToShow()
        {
            // Places the panel at y 35 above the view and waits half a second. It then eases
            // toward y 0 for one second, and only then re-enables interaction.
            CanInteract = false;

            Vector3 StartPoint = new Vector3(0,35,-1.651632f);
            CommonParent.localPosition = StartPoint;

            yield return new WaitForSeconds(0.5f);

            float TimeStarted = Time.time;
            // Both the half-second wait and this loop use scaled time, so they advance only while
            // Time.timeScale is above zero.
            while (Time.time - TimeStarted < 1)
            {
                // The Lerp factor deltaTime*20 covers a fixed share of the remaining gap each
                // frame. At 60 fps that is about a third, so after 60 frames the gap is about
                // 0.67^60 of the start, effectively zero. When a frame takes longer than 0.05 s,
                // the factor reaches 1 and the panel snaps into place.
                CommonParent.localPosition = Vector3.Lerp(CommonParent.localPosition, new Vector3(0, 0, -1.651632f), Time.deltaTime * 20);
                yield return new WaitForEndOfFrame();
            }
            CanInteract = true;
        }
        //=================that is responssble to hide game object..
        public void Close()
        {
            // Does nothing while an animation is running.
            if (CanInteract)
            {
                // Hands input back, restores ads and the banner, and then slides out.
                // AnimateToHide deactivates the object when it finishes.
                PRIDALINPromotion.Instance.DisablePromotionInteraction();

                PRIDALINAdmanager.Instance.ShowAds(true);
                PRIDALINAdmanager.Instance.ShowBannerAd();
              StartCoroutine(AnimateToHide());
            }
        }

        public void Action()
        {
            if (CanInteract)
            {
                // Close starts the hide animation, and the URL opens in the same call right after
                // it.
                Close();

                
                Debug.Log("Alert yes :" + alertdata.url);
                Application.OpenURL(alertdata.url);
            }
        }

        IEnumerator AnimateToHide()
        {
            CanInteract = false;

            // The loop's duration is measured in real time, but the step uses scaled deltaTime.
            // With timeScale 0 the panel does not move, yet it is still hidden after one second.
            float TimeStarted = Time.realtimeSinceStartup;
            Vector3 StartPoint = new Vector3(0, 0, -1.651632f);
            Vector3 Target = new Vector3(0, 30, -1.651632f);

            // Snaps to the resting spot first, so the slide always runs from y 0 to y 30.
            CommonParent.localPosition = StartPoint;


            while (Time.realtimeSinceStartup - TimeStarted < 1)
            {
                CommonParent.localPosition = Vector3.Lerp(CommonParent.localPosition, Target, Time.deltaTime * 20);
                yield return new WaitForEndOfFrame();
            }
            CanInteract = true;
            this.gameObject.SetActive(false);
        }


        //========
        //---------Used to setup element.
        public void SetUp(AlertData alertData)
        {
            // The title reads the alertdata field, which Show assigns just before calling this
            // method. Calling SetUp on its own therefore shows the previous alert's gameName.
            Title.text = alertdata.gameName;
            No.text = alertData.buttonNoText;
            Yes.text = alertData.buttonYesText;


            string No_btn_name = "PRIDALINStartAlert_No_Btn";
            string Yes_btn_name = "PRIDALINStartAlert_Yes_Btn";


            // Renames the GameObjects that own the label TextMeshes to the button names.
            No.name = No_btn_name;
            Yes.name = Yes_btn_name;



            Debug.Log("Alert message : " + alertdata.backGroundMessage);


            // A message that is null or shorter than four characters falls back to the default
            // prompt.
            if (alertData.backGroundMessage == null || alertData.backGroundMessage.Length < 4)
            {
                Message.text = "FREE for Limited Time!!\nDownload Now?";
            }
            else
            {
                try
                {
                    // Adds a line break after every full stop: "Fast. Fun." becomes "Fast.\n
                    // Fun.\n", which keeps the space that followed each stop.
                    Message.text = alertData.backGroundMessage.Replace(".", ".\n");
                }
                catch
                {
                    Message.text = "FREE for Limited Time!!\nDownload Now?";
                }


               
               
            }


            // Any exception while applying colours, such as a missing renderer or material,
            // switches to the fixed fallback colours below.
            try
            {
                Title.color = alertData.headerTextColor;
                No.color = Yes.color = alertData.buttonTextColor;

                // sharedMaterial edits the material itself, so every renderer that uses it takes
                // the same tint.
                TitleRenderer.sharedMaterial.color = alertData.headerColor;
                ButtonRenderer.sharedMaterial.color = alertData.buttonColor;
                MainBGRenderer.sharedMaterial.color = alertData.backGroundColor;
                Message.color = alertData.backGroundTextColor;

            }
            catch (Exception e)
            {
                print(e.Message + "," + e.StackTrace);

                No.color = Yes.color = Title.color = Color.white;

                // The fallback uses white labels, a blue header and button, and a very light cyan
                // background.
                TitleRenderer.sharedMaterial.color = new Color32(0, 0, 255, 255);
                ButtonRenderer.sharedMaterial.color = new Color32(0, 0, 255, 255);
                MainBGRenderer.sharedMaterial.color = new Color32(220, 255, 255, 255);
               
                
            }
          
            

        }
        //===================that is responssble to show the alert...
        public void Show(AlertData alertData)
        {

            try
            {
                // The data is stored before SetUp because SetUp reads the title from this field.
                alertdata = alertData;
                SetUp(alertData);
               

               
                // The panel is only activated and animated when promotional input is currently
                // disabled. In that case EnablePromotionalInteraction receives this alert's
                // camera.
                if(PRIDALINPromotion.Instance.IsPromotionalInputDisabled)
                {
                
                    PRIDALINPromotion.Instance.EnablePromotionalInteraction(ThisCamera);
                    this.gameObject.SetActive(true);
                    StartCoroutine(AnimateToShow());
                }
                // Runs whether or not the panel was shown.
                PRIDALINAdmanager.Instance.ShowAds(false);
                
            }
            catch (Exception e)
            {
                // On any failure, ads and the banner are turned back on.
                Debug.Log(e.Message + "," + e.StackTrace);
                PRIDALINAdmanager.Instance.ShowAds(true);
                PRIDALINAdmanager.Instance.ShowBannerAd();
            }

        }

        /// <summary>
        /// Wraps the text by rebuilding it one word at a time and measuring the rendered width.
        /// When a word pushes the bounds past TextMaxLength, that word is cut off and added again
        /// after a newline. For example, if only two words fit, "aa bb cc" ends as "aa bb \ncc".
        /// </summary>
        public void SetText(TextMesh textMesh, float TextMaxLength)
        {
            string str = textMesh.text;
            string[] words = str.Split(' ');
            string NewText = string.Empty;
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i].Trim();

                if (i == 0) { NewText = words[0]; str = NewText; textMesh.text = str; }
                if (i > 0) { NewText = NewText + " " + word; str = NewText; textMesh.text = str; }
                float TextWidth = textMesh.GetComponent<Renderer>().bounds.size.x;
                if (TextWidth > TextMaxLength)
                {
                    NewText = NewText.Substring(0, (NewText.Length - word.Length));
                    NewText = NewText + "\n" + word;
                    str = NewText; textMesh.text = str;

                }
            }
        }
        /// <summary>
        /// Expects '#' followed by six hex digits, or '#000'. The first character is always
        /// dropped. For example, '#ff8000' becomes FF8000, giving r 255/255 = 1, g 128/255 ≈ 0.50
        /// and b 0, with alpha kept at 1 from Color.white.
        /// </summary>
        private Color HexToColor(string Hex)
        {
            // drop the leading character, e.g. # in #ff0000
            Hex = Hex.Substring(1).ToUpper();

            if (Hex == "000") return new Color(0, 0, 0, 1);
            string redHex = Hex.Substring(0, 2);

            string greenHex = Hex.Substring(2, 2);
            string blueHex = Hex.Substring(4, 2);

            Color color = Color.white;
            color.r = HexToInt(redHex) / 255.0f;
            color.g = HexToInt(greenHex) / 255.0f;
            color.b = HexToInt(blueHex) / 255.0f;
            return color;
        }


        private int HexToInt(String hex)
        {
            char highDigit = hex[0];
            char lowDigit = hex[1];
            // Combines two digits as high*16+low: "80" gives 8*16+0 = 128.
            return (HexDigitToInt(highDigit) * 16) + HexDigitToInt(lowDigit);
        }
        private int HexDigitToInt(char hexChar)
        {



            if (Char.IsDigit(hexChar))
            {
                return Int32.Parse(hexChar.ToString());
            }
            // Letters are mapped by their offset from 'A': 'C' gives 67+10-65 = 12. HexToColor
            // upper-cases its input, so only capital letters arrive through that path.
            return hexChar + 10 - 'A';

        }

    }

}
