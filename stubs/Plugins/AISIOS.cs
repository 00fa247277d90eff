// Stand-in for AISIOS, the native iOS bridge (a device, not rebuilt): an outside plugin that
// can't be had here. A plain stand-in that reports the screen height.
using UnityEngine;

public static class AISIOS
{
	public static int GetHeightFromNative ()
	{
		return Screen.height;
	}
}
