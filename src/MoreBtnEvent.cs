/*
 * Reacts to a mouse release over this object's collider by testing PRIDALIN.InputX.enabled.
 */
using UnityEngine;

public class MoreBtnEvent : MonoBehaviour
{
	void OnMouseUpAsButton()
	{
		if (PRIDALIN.InputX.enabled)
		{
		}
	}
}
