/*
 * Makes this object act as a popup button. Pressing shrinks it by ScaleFactor and releasing
 * restores it. A completed click closes the popup and, unless the object is named "NoToPopUp",
 * first opens the stored store link.
 */
using UnityEngine;

/// <summary>
/// This Script Will select cross or tick. It will also bounce it back scale after mouse up. 
/// </summary> 

public class PopupSelection : MonoBehaviour
{
     public GameObject PopUpPerent;
	 public DownloadPopUpAtStart_New PopupObject;
     public Vector3 TouchedScale;
     public Vector3 DefaultScale;

     public float ScaleFactor = 0.5f;
     private string ObjectName = string.Empty;

     void Start()
     {
         ObjectName = gameObject.name;
         DefaultScale = transform.localScale;
         // With ScaleFactor 0.5, the pressed size is half the starting scale.
         TouchedScale = DefaultScale *  ScaleFactor ;
     }
     void OnMouseDown()
     {
         transform.localScale = TouchedScale;
     }

     void OnMouseUp()
     {
         transform.localScale = DefaultScale;
     }

     void OnMouseUpAsButton()
     {
       if(ObjectName == "NoToPopUp")
         { 
           PopupObject.AnimateUpAndDestroy(); 
         }
         else
         {
             PopupObject.OpenGameInMarket();
             PopupObject.AnimateUpAndDestroy();
         }
         transform.localScale = DefaultScale;
     }
}
