/*
 * Remembers a home position for a bomb, light or meat object and moves that object back on
 * request. The object's own name (BombIdealPosition, LightIdealPosition or MeatIdealPosition)
 * decides which field Start fills from its local position and which object ResetToIdealPosi moves.
 */
using UnityEngine;

public class ResetAfterExpl : MonoBehaviour {

public GameObject BombEffect;
public GameObject Bomb; 
public Vector3 IdealPosition;
//
public GameObject MyLightEffect;
public GameObject MyLight; 
public Vector3 LightIDealPosition;
//
public GameObject MeatClone;
public GameObject Meat;
public Vector3 MeatIdealPosition;

	// Use this for initialization
	void Start () 
	{
			if(gameObject.name =="BombIdealPosition")
			{IdealPosition=transform.localPosition;}

			else if(gameObject.name =="LightIdealPosition")
			{LightIDealPosition=transform.localPosition;}

			else if(gameObject.name =="MeatIdealPosition")
			{MeatIdealPosition=transform.localPosition;}

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
		/// <summary>
		/// Moves Bomb whatever this object's name is. IdealPosition is filled at Start only on the
		/// BombIdealPosition object; on other objects it holds the Inspector value.
		/// </summary>
		void ResetFireIfActive()
		{
			Bomb.transform.localPosition =IdealPosition;

		}
		/// <summary>
		/// Called by ResetMessage through SendMessage when an effect object is disabled.
		/// </summary>
		void ResetToIdealPosi()
		{

				if(gameObject.name =="BombIdealPosition")
				{
					Bomb.transform.localPosition =IdealPosition;
				}
				else if(gameObject.name =="LightIdealPosition")
				{
					MyLight.transform.localPosition =LightIDealPosition;
				}
				else if(gameObject.name =="MeatIdealPosition")
				{
					Meat.transform.localPosition =MeatIdealPosition;
				}

		}

}
