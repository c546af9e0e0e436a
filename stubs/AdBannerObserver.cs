//stand-in for the ad plugin's AdBannerObserver: it keeps the settings it is handed and shows no ad.
public static class AdBannerObserver
{
	public static string publisherId;
	public static string testDevice;
	public static float refreshRate;

	public static void Initialize(string publisherId, string testDevice, float refreshRate)
	{
		AdBannerObserver.publisherId = publisherId;
		AdBannerObserver.testDevice = testDevice;
		AdBannerObserver.refreshRate = refreshRate;
	}
}
