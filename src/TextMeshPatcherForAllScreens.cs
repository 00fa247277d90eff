/*
 * Component that holds only a private IdealScreenWidth value of 2000.
 */
using UnityEngine;

public class TextMeshPatcherForAllScreens : MonoBehaviour {
	 

    float IdealScreenWidth = 2000;

   
}
