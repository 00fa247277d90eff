/*
 * Slides a main screen vertically and a shop screen horizontally toward target objects, at Rate
 * units per second. Other scripts start a slide by setting a static MoveUp, MoveDown, MoveLeft or
 * MoveRight flag. Each Update runs the matching move method, which clears its flag once the
 * screen's rounded coordinate equals the target coordinate cached in Start. Vertical and
 * horizontal slides run independently, so both can advance in the same frame.
 */
using UnityEngine;

public class HelpSwitcher : MonoBehaviour {
	
	public float Rate = 50f;
	public GameObject DownTarget;
	public GameObject UpTarget;
	public GameObject MainScreenToMove;
	/// <summary>
	/// Static, so the splash buttons can start a slide without a reference to this component. A
	/// flag stays set until its move finishes.
	/// </summary>
	public static bool MoveUp = false;
	public static bool MoveDown = false;
	public float CurrentY;
	public float UpY;
	public float DownY;
	
	// Shop Part
	public GameObject LeftTearget;
	public GameObject RightTarget;
	public GameObject ShopScreenToMove;
	public static bool MoveRight = false;
	public static bool MoveLeft = false;
	public float CurrentX;
	public float LeftX;
	public float RightX;
	
	/// <summary>
	/// Copied from the static flags every Update. Nothing else in this file reads them.
	/// </summary>
	public bool MoveUp2 = false;
	public bool MoveDown2 = false;
	public bool MoveRight2 = false;
	public bool MoveLeft2 = false;
	
	void Start () {
		CurrentY = MainScreenToMove.transform.localPosition.y;
		// Rounding to four decimals lets the exact equality checks below succeed despite float
		// noise. For example, 1.234567 becomes 12345.67, which rounds to 12346 and gives 1.2346.
		CurrentY = Mathf.Round(CurrentY*10000) / 10000;
		
		// UpY is cached only here. MoveTowards reads the live target position each frame, but the
		// stop check compares against this cached value.
		UpY = UpTarget.transform.localPosition.y;
		UpY = Mathf.Round(UpY*10000) / 10000;
		
		DownY = DownTarget.transform.localPosition.y;
		DownY = Mathf.Round(DownY*10000) / 10000;
		
		
		// Shop postion
		CurrentX = ShopScreenToMove.transform.localPosition.x;
		CurrentX = Mathf.Round(CurrentX*10000) / 10000;
		
		LeftX = LeftTearget.transform.localPosition.x;
		LeftX = Mathf.Round(LeftX*10000) / 10000;
		
		RightX = RightTarget.transform.localPosition.x;
		RightX = Mathf.Round(RightX*10000) / 10000;
	}
	void Update () {
		MoveUp2 = MoveUp;
		MoveDown2 = MoveDown;
		MoveLeft2 = MoveLeft;
		MoveRight2 = MoveRight;
		
		// If both vertical flags are set, up runs and down waits until MoveUp clears. Left
		// likewise takes precedence over right.
		if(MoveUp) MoveUpWards();
		else if(MoveDown) MoveDownWards();
		if(MoveLeft) MoveLeftWards();
		else if(MoveRight) MoveRightWards();
	}
	
	void MoveUpWards() {
		if(CurrentY != UpY) {
			MoveUp = true;
			
			// CurrentY is read before the step, so the flag clears one frame after the screen
			// arrives. MoveTowards never overshoots, so it lands exactly on the target.
			CurrentY = MainScreenToMove.transform.localPosition.y;
			CurrentY = Mathf.Round(CurrentY*10000) / 10000;
			
			// The whole local position converges on the target, not only y. With Rate 50 at 60
			// fps, each step is about 0.83 units.
			MainScreenToMove.transform.localPosition = Vector3.MoveTowards(MainScreenToMove.transform.localPosition, UpTarget.transform.localPosition, Rate*Time.deltaTime);
		}
		else  MoveUp = false;
	}
	
	void MoveDownWards() {
		if(CurrentY != DownY){
			MoveDown = true;
			
			CurrentY = MainScreenToMove.transform.localPosition.y;
			CurrentY = Mathf.Round(CurrentY*10000) / 10000;
			
			MainScreenToMove.transform.localPosition = Vector3.MoveTowards(MainScreenToMove.transform.localPosition, DownTarget.transform.localPosition, Rate*Time.deltaTime);
		}
		else MoveDown = false;
	}
	
	void MoveLeftWards() {
		if(CurrentX != LeftX) {
			MoveLeft = true;
			
			CurrentX = ShopScreenToMove.transform.localPosition.x;
			CurrentX = Mathf.Round(CurrentX*10000) / 10000;
			
			ShopScreenToMove.transform.localPosition = Vector3.MoveTowards(ShopScreenToMove.transform.localPosition, LeftTearget.transform.localPosition, Rate*Time.deltaTime);
		}
		else  MoveLeft = false;
	}
	
	void MoveRightWards() {
		if(CurrentX != RightX){
			MoveRight = true;
			
			CurrentX = ShopScreenToMove.transform.localPosition.x;
			CurrentX = Mathf.Round(CurrentX*10000) / 10000;
			
			ShopScreenToMove.transform.localPosition = Vector3.MoveTowards(ShopScreenToMove.transform.localPosition, RightTarget.transform.localPosition, Rate*Time.deltaTime);
		}
		else MoveRight = false;
	}
}
