/*
 * Moves Cube in its local XZ by the first touch's movement: every frame that touch is moving, Cube
 * translates by deltaPosition scaled by deltaTime, with screen y driving z. Tch is a separate path
 * that moves Cube at double rate only when a ray from this object's Camera hits a collider named
 * Cube; nothing in this class calls it.
 */
using UnityEngine;
using PRIDALIN;
public class toch3 : MonoBehaviour
{

    public GameObject Cube;
    public bool isPicked = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (InputX.touches.Length > 0)
        {
            if (InputX.touches[0].phase == TouchPhase.Moved)
            {
                // E.g. a 20 px rightward move at 0.02 s per frame shifts Cube 0.4 units on its
                // local x.
                float moveX = InputX.touches[0].deltaPosition.x * 1 * Time.deltaTime;
                float moveZ = InputX.touches[0].deltaPosition.y * 1 * Time.deltaTime;
                Cube.transform.Translate(new Vector3(moveX, 0, moveZ));
            }
        }
    }
void Tch()
    {
        if (InputX.GetMouseButtonDown(0) || (InputX.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved))
        {
            Ray ray = GetComponent<Camera>().ScreenPointToRay(InputX.mousePosition);
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(ray, out hit))
            {
                Debug.DrawLine(transform.position, ray.direction  * 1000f, Color.yellow);
                switch (hit.collider.name)
                {
                    case "Cube":
                        // Nothing here sets isPicked back to false.
                        isPicked = true;
                        float moveX = InputX.touches[0].deltaPosition.x * 1 * Time.deltaTime;
                        float moveZ = InputX.touches[0].deltaPosition.y * 1 * Time.deltaTime;
                        Cube.transform.Translate((new Vector3(moveX, 0, moveZ)) * 2);
                        break;
                }
            }
        }
    }
}
