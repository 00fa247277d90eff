using System;
using UnityEngine;

namespace PRIDALIN.Promotion
{
	// What the start alert shows: the promoted game, its link, the texts and the colours.
	[Serializable]
	public class AlertData
	{
		public string url;
		public string gameName;
		public string buttonNoText;
		public string buttonYesText;
		public string backGroundMessage;

		public Color headerTextColor;
		public Color buttonTextColor;
		public Color headerColor;
		public Color buttonColor;
		public Color backGroundColor;
		public Color backGroundTextColor;
	}
}
