using System;

namespace PRIDALIN.Promotion
{
	// The promotion element assigned to a start alert.
	[Serializable]
	public class PRIDALINPromotionElement
	{
	}
}
