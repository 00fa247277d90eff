/*
 * Flips a zombie between two headings. Entering the trigger sends GetCurrentAngle to the zombie;
 * ZombieName stores a name and AngleToRotate then rotates the object found by that name, swapping
 * a y angle near 165 for 195 and near 195 for 165.
 */
using UnityEngine;


public class MTriger : MonoBehaviour
{

    public string CollidedZombie;
    public Vector3 TempV3;
    public GameObject Temp;
    // Use this for initialization
    void Start()
    {

    }
    void OnTriggerEnter(Collider obj)
    {

        if (obj.tag == "ZombiesChar")
        {

            obj.SendMessageUpwards("GetCurrentAngle");
        }
    }

    void AngleToRotate(float AngleRecieved)
    {
        // GameObject.Find searches by name, so if several zombies share a name, the one it returns
        // is rotated. Angles outside both windows leave the zombie unchanged, and x and z come
        // from whatever TempV3 already held.
        Temp = GameObject.Find(CollidedZombie);
        Temp.name = CollidedZombie;

        if (AngleRecieved > 164f && AngleRecieved < 167f)
        {
            TempV3.y = 195f;
            Temp.transform.localEulerAngles = TempV3;
        }

        else if (AngleRecieved > 194f && AngleRecieved < 197f)
        {
            TempV3.y = 165f;
            Temp.transform.localEulerAngles = TempV3;
        }

    }

    void ZombieName(string Zname)
    {
        CollidedZombie = Zname;

    }


}
