using UnityEngine;

public class ZombieShadow : MonoBehaviour {

	public GameObject ZShadow;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// The shadow object is always kept in the opposite state to this component.
	/// </summary>
	void OnEnable ()
	{
		if(ZShadow.activeSelf==true){
			ZShadow.SetActive (false);
		}
		
	}
	void OnDisable ()
	{

			if(ZShadow.activeSelf==false){
			ZShadow.SetActive (true);
		}
	}
}
