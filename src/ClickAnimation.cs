/*
 * Gives a clickable object press feedback: DefaultSetting greys its material and restores the
 * scale captured at Start, while ClickEffect whitens it and grows it by a per-scene step picked in
 * SizeVariation. ChangeColor and ResetColor recolour the child TextMesh. Nothing in this class
 * calls ClickEffect, ChangeColor or ResetColor, so they run only when another component invokes
 * them by name.
 */
using UnityEngine;
public class ClickAnimation : MonoBehaviour
{

    Material material;
    TextMesh LevelText;
    public Vector3 LocalScl;
    public Vector3 NewScl;
    public float LevelWiseIncrement;
    // Use this for initialization
    void Start()
    {
        material = GetComponent<Renderer>().material;
        // Captured once, so DefaultSetting can undo any growth that ClickEffect added.
        LocalScl = transform.localScale;
        DefaultSetting();
    }

    void DefaultSetting()
    {
        material.color = new Color(0.5f, 0.5f, 0.5f, 1f);
        transform.localScale = LocalScl;
    }

    void ClickEffect()
    {
        material.color = new Color(1f, 1f, 1f, 1f);

        SizeVariation();
        // Growth is added to the current scale, so repeated clicks without DefaultSetting keep
        // growing; e.g. scale 1 in scene 1 becomes 1.07, then 1.14.
        NewScl.x = transform.localScale.x + LevelWiseIncrement;
        NewScl.y = transform.localScale.y + LevelWiseIncrement;
        NewScl.z = transform.localScale.z + LevelWiseIncrement;
        transform.localScale = NewScl;

    }

    void ChangeColor()
    {
        gameObject.GetComponentInChildren<TextMesh>().color = Color.red;
    }

    void ResetColor()
    {
        gameObject.GetComponentInChildren<TextMesh>().color = Color.white;
    }

    void SizeVariation()
    {
        // In scenes other than 0, 1 and 2 the increment keeps its last value.
        if (Application.loadedLevel == 0)
        {
            LevelWiseIncrement = 0.02f;

        }
        else if (Application.loadedLevel == 1)
        {
            LevelWiseIncrement = 0.07f;

        }

        else if (Application.loadedLevel == 2)
        {
            // In scene 2, only an object named Pause grows by 0.3; every other object grows by
            // 0.05.
            if (this.gameObject.name == "Pause")
            {
                LevelWiseIncrement = 0.3f;
            }
            else
            {
                LevelWiseIncrement = 0.05f;
            }

        }


    }

}
