/*
 * Lets the mouse drag this object at its starting depth from the main camera, keeping the offset
 * between object and pointer that existed at press time so it does not jump to the cursor.
 */
using UnityEngine;
using PRIDALIN;

public class DragDrop : MonoBehaviour {

    private Vector3 screenPoint;
    private Vector3 offset;
	
	
    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // The pointer is shifted down by 0.2 in both methods, so the shift cancels out.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(InputX.mousePosition.x, InputX.mousePosition.y-0.2f, screenPoint.z));
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(InputX.mousePosition.x, InputX.mousePosition.y-0.2f, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
        transform.position = curPosition + offset;
    }
}
