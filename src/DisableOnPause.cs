using UnityEngine;

public class DisableOnPause : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// With the collider off, this object gets no mouse or trigger events while paused.
    /// </summary>
    void DisableColliderOnPause()
    {
        gameObject.GetComponent<Collider>().enabled = false;
    }

    void EnableColliderOnResume()
    {
        gameObject.GetComponent<Collider>().enabled = true;
    }


}
