/*
 * Tracks three stocks, bomb, light and meat, with each stock shown by its own instance of this
 * component. The GameObject name (BombLable, LightLable or MeatLable) selects which counter,
 * pickup object and PlayerPrefs key an instance handles. Awake loads the stored count and grants
 * 15 the first time, and Start disables the pickup when its count is zero. Every change is written
 * to PlayerPrefs, saved, read back into the field and shown on the counter, so the field, the
 * saved value and the label agree. Update copies the count into a static field every frame.
 */
using UnityEngine;

public class RemainingBomb : MonoBehaviour {
public TextMesh BombCounter; 
/// <summary>
/// Static copy of remainBomb shared by all instances; only the BombLable instance refreshes it,
/// once per frame.
/// </summary>
public static int remainBomb2;
/// <summary>
/// The default of 30 is kept only on objects whose name matches none of the three labels; Awake
/// replaces it on the matching instance.
/// </summary>
public int remainBomb=30 ;
public GameObject BombToDisable;

public TextMesh LightCounter; 
public static int remainLight2;
public int remainLight=30 ;
public GameObject LightToDisable;

public TextMesh MeatCounter; 
public static int remainMeat2;
public int remainMeat=30 ;
public GameObject MeatToDisable;


void Awake()
{
	// An object with any other name loads nothing and keeps the defaults of 30.
	if(gameObject.name=="BombLable")
	{
		
			// A stored count of 0 triggers the grant only while OnlyOneTimeBomb has never been
			// written. PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install lands
			// here. Once the flag is written, a stock of 0 stays at 0 on later launches.
			if(PlayerPrefs.GetInt("CurrentBomb")==0 && PlayerPrefs.GetString("OnlyOneTimeBomb")==string.Empty)
		{
			PlayerPrefs.SetInt("CurrentBomb",15);
			PlayerPrefs.Save();

			remainBomb=PlayerPrefs.GetInt("CurrentBomb");
			BombCounter.text =remainBomb.ToString();
			PlayerPrefs.SetString("OnlyOneTimeBomb","Expired");
			PlayerPrefs.Save();
		}
		else 
		{
			remainBomb=PlayerPrefs.GetInt("CurrentBomb");
			BombCounter.text =remainBomb.ToString();

		}
	}
	else if (gameObject.name=="LightLable")
	{

			if(PlayerPrefs.GetInt("CurrentLight")==0 && PlayerPrefs.GetString("OnlyOneTimeLight")==string.Empty)
		{
			PlayerPrefs.SetInt("CurrentLight",15);
			PlayerPrefs.Save();

			remainLight=PlayerPrefs.GetInt("CurrentLight");
			LightCounter.text =remainLight.ToString();
			PlayerPrefs.SetString("OnlyOneTimeLight","Expired");
			PlayerPrefs.Save();
		}
		else 
		{
			
			remainLight=PlayerPrefs.GetInt("CurrentLight");
			LightCounter.text =remainLight.ToString();

		}

	}
	else if (gameObject.name=="MeatLable")
	{
		
			if(PlayerPrefs.GetInt("CurrentMeat")==0 && PlayerPrefs.GetString("OnlyOneTimeMeat")==string.Empty)
		{

			PlayerPrefs.SetInt("CurrentMeat",15);
			PlayerPrefs.Save();

			remainMeat=PlayerPrefs.GetInt("CurrentMeat");
			MeatCounter.text =remainMeat.ToString();
			PlayerPrefs.SetString("OnlyOneTimeMeat","Expired");
			PlayerPrefs.Save();
		}
		else 
		{
			remainMeat=PlayerPrefs.GetInt("CurrentMeat");
			MeatCounter.text =remainMeat.ToString();

		}

	}
	
}

	// Use this for initialization
	void Start () 
	{
		// All three branches hide the pickup's collider and renderer at zero, so it can neither be
		// touched nor seen; only the bomb branch rewrites its counter text here.
		if(gameObject.name=="BombLable")
		{
			BombCounter.text =remainBomb.ToString();
			if(remainBomb==0)
			{
				BombToDisable.GetComponent<Collider>().enabled=false;
				BombToDisable.GetComponent<Renderer>().enabled=false;
			}
		}
		else if (gameObject.name=="LightLable")
		{
			if(remainLight==0)
			{
				LightToDisable.GetComponent<Collider>().enabled=false;
				LightToDisable.GetComponent<Renderer>().enabled=false;
			}

		}
		else if (gameObject.name=="MeatLable")
		{
			if(remainMeat==0)
			{
				MeatToDisable.GetComponent<Collider>().enabled=false;
				MeatToDisable.GetComponent<Renderer>().enabled=false;
			}


		}
		
	
	}
	
	// Update is called once per frame
	void Update ()
	{
			// Publishes this instance's count to its static copy every frame.
			if(gameObject.name=="BombLable") remainBomb2=remainBomb;
			else if(gameObject.name=="LightLable") remainLight2=remainLight;
			else if(gameObject.name=="MeatLable") remainMeat2=remainMeat;
	
	}
	/// <summary>
	/// At zero the decrement is skipped, but the pickup is still disabled. For example, 1 becomes
	/// 0, is saved, and the bomb pickup loses its collider and renderer; 2 becomes 1, and both stay
	/// switched on.
	/// </summary>
	void  DescreaseBombByOne()
	{
		if(remainBomb >0)
		{
			remainBomb--;
			PlayerPrefs.SetInt("CurrentBomb",remainBomb);
			PlayerPrefs.Save();

			// Reads back the value just saved, so the field always equals the stored value.
			remainBomb=PlayerPrefs.GetInt("CurrentBomb");
			BombCounter.text=remainBomb.ToString();


		}
		if(remainBomb==0)
			{			
				BombToDisable.GetComponent<Collider>().enabled=false;
				BombToDisable.GetComponent<Renderer>().enabled=false;
			}
			else if(remainBomb >= 1)
			{
				BombToDisable.GetComponent<Collider>().enabled=true;
				BombToDisable.GetComponent<Renderer>().enabled=true;
			}
	}
	void  DescreaseLightByOne()
	{

		// Same steps as the bomb version, using the CurrentLight key and the light pickup.
		if(remainLight >0)
		{
			remainLight--;
			PlayerPrefs.SetInt("CurrentLight",remainLight);
			PlayerPrefs.Save();
			remainLight=PlayerPrefs.GetInt("CurrentLight");
			LightCounter.text=remainLight.ToString();

		}
		if(remainLight==0)
			{			
				LightToDisable.GetComponent<Collider>().enabled=false;
				LightToDisable.GetComponent<Renderer>().enabled=false;
			}
			else if(remainLight >= 1)
			{
				LightToDisable.GetComponent<Collider>().enabled=true;
				LightToDisable.GetComponent<Renderer>().enabled=true;
			}
	}
	void  DecreaseMeatByOne()
	{
		// Same steps as the bomb version, using the CurrentMeat key and the meat pickup.
		if(remainMeat >0)
		{
			remainMeat--;
			PlayerPrefs.SetInt("CurrentMeat",remainMeat);
			PlayerPrefs.Save();
			remainMeat=PlayerPrefs.GetInt("CurrentMeat");
			MeatCounter.text=remainMeat.ToString();
		}
		if(remainMeat==0)
			{			
				MeatToDisable.GetComponent<Collider>().enabled=false;
				MeatToDisable.GetComponent<Renderer>().enabled=false;
			}
			else if(remainMeat >= 1)
			{
				MeatToDisable.GetComponent<Collider>().enabled=true;
				MeatToDisable.GetComponent<Renderer>().enabled=true;
			}
	}

		/// <summary>
		/// Adds 5 to the bomb stock, saves it and refreshes the counter, so 0 becomes 5. All the
		/// increase methods below add 5, except IncreaseMeatByFour, which adds 20. None of them
		/// switch the pickup's collider or renderer.
		/// </summary>
		void  IncreseBombByOne()
		{
					remainBomb=remainBomb+5;
					PlayerPrefs.SetInt("CurrentBomb",remainBomb);
					PlayerPrefs.Save();
					remainBomb=PlayerPrefs.GetInt("CurrentBomb");
		 
					BombCounter.text=remainBomb.ToString();
		 }
		 void  IncreaseMeatByOne()
		 {
				remainMeat=remainMeat+5;
				PlayerPrefs.SetInt("CurrentMeat",remainMeat);
				PlayerPrefs.Save();
				remainMeat=PlayerPrefs.GetInt("CurrentMeat");
				MeatCounter.text=remainMeat.ToString();
		 }
		 void  IncreseLightByOne()
		 {
		 	remainLight=remainLight+5;
				PlayerPrefs.SetInt("CurrentLight",remainLight);
				PlayerPrefs.Save();
				remainLight=PlayerPrefs.GetInt("CurrentLight");
				LightCounter.text=remainLight.ToString();
		 }

		 void  IncreseBombByTwo()
		{
					remainBomb=remainBomb+5;
					PlayerPrefs.SetInt("CurrentBomb",remainBomb);
					PlayerPrefs.Save();
					remainBomb=PlayerPrefs.GetInt("CurrentBomb");
		 
					BombCounter.text=remainBomb.ToString();
		 }
		 void  IncreaseMeatByTwo()
		 {
				remainMeat=remainMeat+5;
				PlayerPrefs.SetInt("CurrentMeat",remainMeat);
				PlayerPrefs.Save();
				remainMeat=PlayerPrefs.GetInt("CurrentMeat");
				MeatCounter.text=remainMeat.ToString();
		 }
		 void  IncreseLightByTwo()
		 {
		 	remainLight=remainLight+5;
				PlayerPrefs.SetInt("CurrentLight",remainLight);
				PlayerPrefs.Save();
				remainLight=PlayerPrefs.GetInt("CurrentLight");
				LightCounter.text=remainLight.ToString();
		 }

		 void  IncreseBombByThree()
		{
					remainBomb=remainBomb+5;
					PlayerPrefs.SetInt("CurrentBomb",remainBomb);
					PlayerPrefs.Save();
					remainBomb=PlayerPrefs.GetInt("CurrentBomb");
		 
					BombCounter.text=remainBomb.ToString();
		 }
		 void  IncreaseMeatByThree()
		 {
				remainMeat=remainMeat+5;
				PlayerPrefs.SetInt("CurrentMeat",remainMeat);
				PlayerPrefs.Save();
				remainMeat=PlayerPrefs.GetInt("CurrentMeat");
				MeatCounter.text=remainMeat.ToString();
		 }
		 void  IncreseLightByThree()
		 {
		 	remainLight=remainLight+5;
				PlayerPrefs.SetInt("CurrentLight",remainLight);
				PlayerPrefs.Save();
				remainLight=PlayerPrefs.GetInt("CurrentLight");
				LightCounter.text=remainLight.ToString();
		 }
		 void  IncreseBombByFour()
		{
					remainBomb=remainBomb+5;
					PlayerPrefs.SetInt("CurrentBomb",remainBomb);
					PlayerPrefs.Save();
					remainBomb=PlayerPrefs.GetInt("CurrentBomb");
		 
					BombCounter.text=remainBomb.ToString();
		 }
		 void  IncreaseMeatByFour()
		 {
				// This variant adds 20, so a meat stock of 15 becomes 35.
				remainMeat=remainMeat+20;
				PlayerPrefs.SetInt("CurrentMeat",remainMeat);
				PlayerPrefs.Save();
				remainMeat=PlayerPrefs.GetInt("CurrentMeat");
				MeatCounter.text=remainMeat.ToString();
		 }
		 void  IncreseLightByFour()
		 {
		 	remainLight=remainLight+5;
				PlayerPrefs.SetInt("CurrentLight",remainLight);
				PlayerPrefs.Save();
				remainLight=PlayerPrefs.GetInt("CurrentLight");
				LightCounter.text=remainLight.ToString();
		 }
		 void  IncreseBombByFive()
		{
					remainBomb=remainBomb+5;
					PlayerPrefs.SetInt("CurrentBomb",remainBomb);
					PlayerPrefs.Save();
					remainBomb=PlayerPrefs.GetInt("CurrentBomb");
		 
					BombCounter.text=remainBomb.ToString();
		 }
		 void  IncreaseMeatByFive()
		 {
				remainMeat=remainMeat+5;
				PlayerPrefs.SetInt("CurrentMeat",remainMeat);
				PlayerPrefs.Save();
				remainMeat=PlayerPrefs.GetInt("CurrentMeat");
				MeatCounter.text=remainMeat.ToString();
		 }
		 void  IncreseLightByFive()
		 {
		 	remainLight=remainLight+5;
				PlayerPrefs.SetInt("CurrentLight",remainLight);
				PlayerPrefs.Save();
				remainLight=PlayerPrefs.GetInt("CurrentLight");
				LightCounter.text=remainLight.ToString();
		 }
		 /// <summary>
		 /// Turns off all three pickup colliders whatever this object's name is, and leaves their
		 /// renderers visible.
		 /// </summary>
		 void  DisableCollForWhile()
		 {
		 		 BombToDisable.GetComponent<Collider>().enabled=false;
		 		 MeatToDisable.GetComponent<Collider>().enabled=false;
		 		 LightToDisable.GetComponent<Collider>().enabled=false;
		 }
		 /// <summary>
		 /// Turns back on only this instance's own pickup collider, and only when its stock is at
		 /// least 1. The renderer is left as it is.
		 /// </summary>
		 void  EnableColliderIfReq()
		 {
		 	if(gameObject.name=="BombLable")
			{
		 		if(remainBomb>=1)
		 		{
		 		 		 BombToDisable.GetComponent<Collider>().enabled=true;
		 		}
			}
			else if (gameObject.name=="LightLable")
			{
		 		if(remainLight>=1)
		 		{
					LightToDisable.GetComponent<Collider>().enabled=true;
		 		}
			}
			else if (gameObject.name=="MeatLable")
			{
		 		if(remainMeat>=1)
		 		{
					MeatToDisable.GetComponent<Collider>().enabled=true;
		 		}
			}

		 }
}
