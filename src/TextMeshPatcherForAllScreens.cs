using UnityEngine;

public class TextMeshPatcherForAllScreens : MonoBehaviour {
	 

    float IdealScreenWeight = 2000;

   
}
