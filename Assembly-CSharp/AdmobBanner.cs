using UnityEngine;

/// <summary>
/// Hands its three settings to AdBannerObserver once at scene start; changing the fields later has
/// no effect on a running banner.
/// </summary>
public class AdmobBanner : MonoBehaviour
{
	public string publisherId = "YOUR_ADMOB_PUBLISHER_ID";	// Your AdMob ID
	public float refreshRate = 60.0f;				// We need a 60s refresh rate
	public string testDevice = "test_device_code_here"; // put there your ADB device code for test purposes (admob always display test banners on these devices)
	
	// Use this for initialization
	void Start ()
	{
	    AdBannerObserver.Initialize(publisherId, testDevice, refreshRate);
	}
}
