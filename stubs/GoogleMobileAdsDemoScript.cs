// Stand-in for the ad service's script (GoogleMobileAdsDemoScript), which cannot be had here. A
// request is answered a moment later as loaded with a blank ad; every request, show, hide and
// destroy is printed.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static bool isBannerLoaded;
	public static bool isBannerFailed;

	public void RequestBannerMe ()
	{
		Engine.Print ("[ad] banner requested " + JAdController.bannerAdId);
		Invoke ("BannerLoaded", 0.1f);
	}

	void BannerLoaded ()
	{
		isBannerLoaded = true;
		Engine.Print ("[ad] banner loaded (blank)");
	}

	public void ShowBannerMe ()
	{
		Engine.Print ("[ad] banner shown");
	}

	public void HideBannerMe ()
	{
		Engine.Print ("[ad] banner hidden");
	}

	public void DestroyBannerMe ()
	{
		Engine.Print ("[ad] banner destroyed");
	}

	public void RequestFullScreenMe ()
	{
		Engine.Print ("[ad] interstitial requested " + JAdController.fullAdId + ", loaded (blank)");
	}

	public void ShowFullScreenMe ()
	{
		Engine.Print ("[ad] interstitial shown");
	}

	public void DestroyFullScreenMe ()
	{
		Engine.Print ("[ad] interstitial destroyed");
	}
}
