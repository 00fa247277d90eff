using UnityEngine;

/// <summary>
/// Empty behaviour with no start or per-frame work.
/// </summary>
public class pingpongMove : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
