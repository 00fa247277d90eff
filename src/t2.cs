/*
 * Drags this object across the world XZ plane with a single touch that begins on a collider named
 * Cube. The first hit records its distance and the touch's world point; later frames move the
 * object by how far the touch has moved from that point, keeping its y. Any frame without exactly
 * one touch ends the drag and records the object's resting position.
 */
using UnityEngine;
using PRIDALIN;
public class t2 : MonoBehaviour {

    public Vector3 newPos;
    public Vector3 startItemPosition;
    public Vector3 startTouchPos;
    public float hitDistance;
    public bool startTouch = false;

    void Update()
    {

        if (InputX.touchCount == 1)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit;


            if (Physics.Raycast(ray, out hit, 100))
            {
                if (hit.collider.name == "Cube" && startTouch == false)
                {
                    hitDistance = hit.distance;
                    // Using the hit distance as depth keeps the start and current touch points at
                    // the same depth, so their difference is the drag amount.
                    startTouchPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, hitDistance));

                    startTouch = true;
                }
            }
            if (startTouch == true)
            {

                Vector3 currentTouchPosOnZPlane = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, hitDistance));

                Vector3 targetPos = transform.position;
                targetPos.x = currentTouchPosOnZPlane.x;
                targetPos.z = currentTouchPosOnZPlane.z;

                // E.g. start item x 2 with the touch moving from x 1 to x 1.5 gives target x = 2 +
                // 0.5 = 2.5.
                targetPos.x = startItemPosition.x + (currentTouchPosOnZPlane.x - startTouchPos.x);
                targetPos.z = startItemPosition.z + (currentTouchPosOnZPlane.z - startTouchPos.z);
                transform.position = targetPos;
            }
        }
        else
        {
            startTouch = false;
            // Refreshed every frame without a single touch, so the next drag is measured from
            // where the object rested.
            startItemPosition = transform.position;
        }
    }
}
