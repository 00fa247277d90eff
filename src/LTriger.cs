/*
 * When a collider tagged ZombiesChar enters this trigger, sends ChangeRoationToRight to that
 * collider and its parents.
 */
using UnityEngine;
public class LTriger : MonoBehaviour
{
    public int NextRotationToRight = 165;
    // Use this for initialization
    void Start()
    {

    }
    void OnTriggerEnter(Collider obj)
    {

        if (obj.tag == "ZombiesChar")
        {
            obj.SendMessageUpwards("ChangeRoationToRight");

        }



    }
}
