using UnityEngine;

public class PRIDALINHandling  {

	public const string NameOfPRIDALINParent = "PRIDALIN_Parent";

	public static Transform PRIDALINParent; //set by PRIDALIN, you can use this if you are developing your own.

	/// <summary>
	/// Makes the given transform a child of a shared parent object,
	/// creating that parent on first use and keeping it across scene loads.
	/// </summary>
	/// <param name="t">T.</param>
	public static void MakeChildOfPRIDALIN(Transform t) {
		if (!PRIDALINParent) {
			PRIDALINParent = new GameObject (NameOfPRIDALINParent).transform;
			UnityEngine.Object.DontDestroyOnLoad (PRIDALINParent);
		}
		t.parent = PRIDALINParent;
	}

}
