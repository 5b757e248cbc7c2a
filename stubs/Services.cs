// Stand-ins for the outside services: the analytics service (GoogleAnalytics), the ad service
// (AdvertisementManager, eAdsLoop) and the system's share sheet (NativeShareTest). Each call is a log line.
using UnityEngine;

public static class GoogleAnalytics
{
	public static void LogScreenView(string screen)
	{
		Debug.Log("analytics: screen " + screen);
	}

	public static void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("analytics: event " + category + "/" + action + "/" + label + "/" + value);
	}
}

public enum eAdsLoop
{
	GAMEOVER
}

public class AdvertisementManager
{
	public static readonly AdvertisementManager Instance = new AdvertisementManager();
	public bool firstSessionPlayed;

	public void ShowBannerAd()
	{
		Debug.Log("ads: banner shown");
	}

	public void HideBannerAd()
	{
		Debug.Log("ads: banner hidden");
	}

	public void ShowAd(eAdsLoop loop)
	{
		Debug.Log("ads: " + loop + " ad");
	}
}

public class NativeShareTest
{
	public static readonly NativeShareTest Instance = new NativeShareTest();

	public void OnShare()
	{
		Debug.Log("share sheet");
	}
}
