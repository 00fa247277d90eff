/*
 * Slides AllLevelLevelSet toward one of three point objects at Rate units per second. The point is
 * chosen each frame by the static LevelSwicher.index2, which is 0, 1 or 2. X coordinates are
 * rounded to four decimals so arrival can be detected by exact equality, which clears isMoving.
 * Any other index leaves the object where it is.
 */
using UnityEngine;

public class LevelSelectionAnimation : MonoBehaviour {

	public GameObject AllLevelLevelSet;
	public int indx;
	public GameObject[] Points;
	public float CurrentX;
	public float Target1X;
	public float Target2X;
	public float Target3X;
	public bool isMoving;
	public float Rate = 0.5f;

	void Start () {
	
		CurrentX = AllLevelLevelSet.transform.localPosition.x;
		CurrentX = Mathf.Round(CurrentX*10000) / 10000;
		
		// Target x values are cached once, while MoveTowards below reads the live point positions.
		Target1X = Points[0].transform.localPosition.x;
		Target1X = Mathf.Round(Target1X*10000) / 10000;
		
		Target2X = Points[1].transform.localPosition.x;
		Target2X = Mathf.Round(Target2X*10000) / 10000;
		
		Target3X = Points[2].transform.localPosition.x;
		Target3X = Mathf.Round(Target3X*10000) / 10000;
	}
	
	void Update () {
		
		indx = LevelSwicher.index2;
		
		if(indx == 0) {
			// CurrentX is refreshed before the step, so isMoving turns false one frame after the
			// object reaches the point.
			if(CurrentX != Target1X) {
				isMoving = true;
				
				CurrentX = AllLevelLevelSet.transform.localPosition.x;
				CurrentX = Mathf.Round(CurrentX*10000) / 10000;
				// With Rate 0.5 at 60 fps, each step is about 0.0083 units. The whole 3D position
				// converges, not only x.
				AllLevelLevelSet.transform.localPosition = Vector3.MoveTowards(AllLevelLevelSet.transform.localPosition,  Points[0].transform.localPosition, Rate*Time.deltaTime);
			}
			else isMoving = false;
		}
		
		if(indx == 1) {
			if(CurrentX != Target2X) {
				isMoving = true;
				
				CurrentX = AllLevelLevelSet.transform.localPosition.x;
				CurrentX = Mathf.Round(CurrentX*10000) / 10000;
				AllLevelLevelSet.transform.localPosition = Vector3.MoveTowards(AllLevelLevelSet.transform.localPosition,  Points[1].transform.localPosition, Rate*Time.deltaTime);
			}
			else isMoving = false;
		}
		
		if(indx == 2) {
			if(CurrentX != Target3X) {
				isMoving = true;
				
				CurrentX = AllLevelLevelSet.transform.localPosition.x;
				CurrentX = Mathf.Round(CurrentX*10000) / 10000;
				AllLevelLevelSet.transform.localPosition = Vector3.MoveTowards(AllLevelLevelSet.transform.localPosition, Points[2].transform.localPosition, Rate*Time.deltaTime);
			}
			else isMoving = false;
		}
		
		
		
		
	}
}
