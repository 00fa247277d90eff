using UnityEngine;

namespace PRIDALIN.Ads
{
	// Marks a camera whose viewport is lifted above the banner while it shows.
	public class ViewportChangeTarget : MonoBehaviour
	{
	}
}
