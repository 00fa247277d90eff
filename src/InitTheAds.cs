using UnityEngine;


public class InitTheAds : MonoBehaviour
{

    public static bool IsInitCompleted = false;

    void Awake()
    { 
    }

    void Start()
    {
    }

}
