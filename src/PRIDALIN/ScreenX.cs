using UnityEngine;

namespace PRIDALIN {

	// Screen size and its inverse, for normalising screen positions.
	public static class ScreenX {

		public static float screenWidth { get { return Screen.width; } }

		public static float screenHeight { get { return Screen.height; } }

		public static float inverseScreenWidth { get { return 1f / Screen.width; } }

		public static float inverseScreenHeight { get { return 1f / Screen.height; } }

	}
}
