using UnityEngine;

public class MeatFollow : MonoBehaviour {

public GameObject Meat;
public float MoveSpeed;
public float RotationSpeed;


	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{

		
	}
}
