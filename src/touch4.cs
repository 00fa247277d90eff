/*
 * Lets the player drag a bomb, light or meat item and use it on release. Pressing records the
 * item's screen depth and its offset from the cursor, and dragging keeps that offset at that
 * depth. Release, picked by this object's name, shows the item's effect and hides the item and
 * disables its collider; after a delay it turns the effect off and sends the matching counter a
 * decrement message.
 */
using UnityEngine;
using PRIDALIN;
public class touch4 : MonoBehaviour
{

    public GameObject Bomb;
    public GameObject FireEffect;
    public GameObject BombCounter;

    public GameObject MyLight;
    public GameObject MyLightEffect;
    public GameObject MyLightCounter;

    public GameObject Meat;
    public GameObject MeatCounter;
    public GameObject MeatClone;



    private Vector3 screenPoint;
    private Vector3 offset;
    public Camera cam;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
    {
        // The screen z here is the item's depth from the camera, reused on every drag frame.
        screenPoint = cam.WorldToScreenPoint(gameObject.transform.position);

        // E.g. an item at world x 3 pressed with the cursor mapping to x 2.5 stores an offset of
        // 0.5, so the item does not jump to the cursor.
        offset = gameObject.transform.position - cam.ScreenToWorldPoint(new Vector3(InputX.mousePosition.x, InputX.mousePosition.y, screenPoint.z));
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(InputX.mousePosition.x, InputX.mousePosition.y, screenPoint.z);

        Vector3 curPosition = cam.ScreenToWorldPoint(curScreenPoint);

        // The item keeps the offset from the cursor that it had on press, at the depth recorded then.
        transform.position = curPosition + offset;

    }

    void OnMouseUp()
    {

        // Names other than Bomb, Light and Meat do nothing on release.
        if (gameObject.name == "Bomb")
        {
            FireEffect.SetActive(true);
            Bomb.GetComponent<Renderer>().enabled = false;
            // With its collider off, Bomb receives no more mouse events until something re-enables
            // it.
            Bomb.GetComponent<Collider>().enabled = false;
             
            Invoke("DisableFireEffect", 1f);
        }

        else if (gameObject.name == "Light")
        {
            MyLightEffect.SetActive(true);
            MyLight.GetComponent<Renderer>().enabled = false;
            MyLight.GetComponent<Collider>().enabled = false;

            Invoke("DisableLightEffect", 2f);
        }

        else if (gameObject.name == "Meat")
        {
            MeatClone.SetActive(true);
            Meat.GetComponent<Renderer>().enabled = false;
            Meat.GetComponent<Collider>().enabled = false;

            Invoke("DescreaseMeatClone", 2f);
        }

    }
    void DisableFireEffect()
    {
        // The counter goes down only after the 1 s effect ends, not at release.
        BombCounter.SendMessage("DescreaseBombByOne");
        FireEffect.SetActive(false);
    }

    void DisableLightEffect()
    {
        MyLightCounter.SendMessage("DescreaseLightByOne");
        MyLightEffect.SetActive(false);
    }

    void DescreaseMeatClone()
    {
        MeatCounter.SendMessage("DecreaseMeatByOne");
        MeatClone.SetActive(false);
    }

}
