using UnityEngine;

public class ResetCurrentLevel : MonoBehaviour {

    public Vector3 InitialPosition;
    public Vector3 LevelFailed;

	// Use this for initialization
	void Start () {
        InitialPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        transform.localPosition = InitialPosition;
    }

    void OnDisable()
    {
        transform.localPosition = InitialPosition;
    }
}
