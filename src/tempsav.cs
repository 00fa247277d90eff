using UnityEngine;

public class tempsav : MonoBehaviour
{

    // Use this for initialization

    void Awake()
    {
        // GetInt returns 0 for a missing key, so the first launch stores 1 and later launches only
        // print the stored value.
        if (PlayerPrefs.GetInt("Curr2") == 0)
        {
            print("this is first");
            PlayerPrefs.SetInt("Curr2", 1);
            PlayerPrefs.Save();
        }
        else
        {
            print("saved Value" + PlayerPrefs.GetInt("Curr2"));
        }
    }


	void Start () {
	
    }

    // Update is called once per frame
    void Update()
    {

    }



}
