using UnityEngine;

public class RTriger : MonoBehaviour {

    public int NextRotationToLeft = 195;    // 180 and rotation in which camera began

    // Use this for initialization
    void Start() {

    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "ZombiesChar")
        {
            obj.SendMessageUpwards("ChangeLRoationToLeft");
        }
    }

}
