/*
 * Fades an object's material alpha and then deactivates it. Start copies the material colour,
 * schedules a fade-out at 0.5 s and a hard deactivation at 3.4 s, and Update advances whichever
 * fade flag is set. FIn, which PlayerLife sends by message, starts the reverse fade from fully
 * transparent.
 */
using UnityEngine;

public class PlayAreaFader : MonoBehaviour
{
    private Color thisColor;
    public bool isFadingOut = false;
    public bool isFadingIn = false;
    private Color col = new Color();


    void Start()
    {
        thisColor = GetComponent<Renderer>().material.GetColor("_Color");
        col.r = thisColor.r;
        col.g = thisColor.g;
        col.b = thisColor.b;
        col.a = thisColor.a;
        Invoke("FdOut", 0.5f);
        // DisableAfterEffect deactivates the object 3.4 s after Start, whatever the fade state is.
        Invoke("DisableAfterEffect", 3.4f);

    }

    void FdOut()
    {
        col.a = 1f;
        isFadingOut = true;
        isFadingIn = false;
    }

    void FIn()
    {
        col.a = 0f;
        isFadingIn = true;
        isFadingOut = false;
    }
    void Update()
    {
        if (isFadingOut == true)
        {
            FadeOut();
        }
        else if (isFadingIn == true)
        {
            FadeIn();
        }

    }

    void FadeOut()
    {
        if (isFadingOut == true)
        {
            if (col.a > 0f)
            {
                // At 0.5 alpha per second, a fade from 1 takes about 2 s, so a fade starting at
                // 0.5 s ends near 2.5 s, before the 3.4 s deactivation.
                col.a -= 0.5f * Time.deltaTime;
                GetComponent<Renderer>().material.SetColor("_Color", col);
            }
            else if (col.a < 0f)
            {
                isFadingOut = false;
                this.gameObject.SetActive(false);
            }
        }
    }

    void FadeIn()
    {
        if (isFadingIn == true)
        {
            if (col.a <= 1f)
            {

                col.a += 0.5f * Time.deltaTime;

                GetComponent<Renderer>().material.SetColor("_Color", col);

                // A fade-in also ends by deactivating the object, once alpha reaches 1.
                if (col.a >= 1f)
                {
                    isFadingIn = false;
                    this.gameObject.SetActive(false);
                }
            }

        }
    }

    void DisableAfterEffect()
    {
        this.gameObject.SetActive(false);

    }

    void OnEnable()
    {
    }

}
