/*
 * A component with an empty Start, so it adds no behaviour of its own.
 */
using UnityEngine;


public class ColliderDuringRightPower : MonoBehaviour
{
    void Start()
    {

    }

}
