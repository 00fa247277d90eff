namespace PRIDALIN.Ads
{
	public static class PRIDALINAdMobConstants
	{
		// AdMob test device ID; empty, so no device is registered as a test device.
		public const string AdMobTestDevices = "";
	}
}
