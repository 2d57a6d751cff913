/*
 * Gates each ad action behind a string flag and forwards it to a GoogleMobileAdsDemoScript
 * component that Start adds to the same object. Start sets both flags to "True", keeps the object
 * across scene loads and requests a banner at once. Update loads the scene named by sceneName the
 * first time that component's static isBannerLoaded or isBannerFailed flag is true.
 * OnLevelWasLoaded then schedules banner and full-screen calls by scene name, using Invoke delays
 * to set their order.
 */
using UnityEngine;

public class JAdController : MonoBehaviour
{
	GoogleMobileAdsDemoScript AdHandlers;
	public static JAdController instance;

	public string sceneName;

	public static string fullAdId;
	public static string bannerAdId;

	/// <summary>
	/// Each public ad method acts only when its flag is non-null, longer than one character and
	/// exactly "True"; any other text, such as "true" or "False", turns that kind of ad off.
	/// </summary>
	public static string isfullAd;
	public static string isBannerAd;

	void Start ()
	{		

		isfullAd = "True";
		isBannerAd = "True"; 



		bannerAdId="YOUR_BANNER_AD_UNIT_ID";
		fullAdId="YOUR_INTERSTITIAL_AD_UNIT_ID";
			
		instance = this;

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		AdHandlers=gameObject.AddComponent<GoogleMobileAdsDemoScript>();

		DontDestroyOnLoad(gameObject);
		RequestJAdBanner();
	}

	public void LoadJAdFullScreen ()
	{
		if (isfullAd != null && isfullAd.Length > 1) {
			
			if (isfullAd == "True") {
				AdHandlers.ShowFullScreenMe ();
			}
			
		}
	}

	public void LoadJAdBanner ()
	{
		if (isBannerAd != null && isBannerAd.Length > 1) {
			
			if (isBannerAd == "True") {
				AdHandlers.ShowBannerMe ();
			}
			
		}
	}


	public void RequestJAdFullScreen ()
	{
		if (isfullAd != null && isfullAd.Length > 1) {
			
			if (isfullAd == "True") {
				AdHandlers.RequestFullScreenMe ();
			}
			
		}
	}

	public void RequestJAdBanner ()
	{
		if (isBannerAd != null && isBannerAd.Length > 1) {
			
			if (isBannerAd == "True") {
				AdHandlers.RequestBannerMe ();
			}
			
		}
		Debug.Log ("Request Banner Me");
	}

	public void DestroyJAdBanner ()
	{
		if (isBannerAd != null && isBannerAd.Length > 1) {
			
			if (isBannerAd == "True") {
				AdHandlers.DestroyBannerMe ();
			}
			
		}
	}

	public void HideJAdBanner ()
	{
		if (isBannerAd != null && isBannerAd.Length > 1) {
			
			if (isBannerAd == "True") {
				AdHandlers.HideBannerMe ();
			}
			
		}
	}

	public void DestroyJAdFullScreen ()
	{
		if (isfullAd != null && isfullAd.Length > 1) {
			
			if (isfullAd == "True") {
				AdHandlers.DestroyFullScreenMe ();
			}
			
		}
	}
	
	/// <summary>
	/// loadCount makes Update load the scene only once, even if both static flags are true;
	/// requestcount skips the banner request on the first Menu load, because Start already made
	/// one.
	/// </summary>
	int loadCount;
	int requestcount;

	void Update ()
	{
		if (GoogleMobileAdsDemoScript.isBannerLoaded && loadCount == 0) {
			Application.LoadLevel (sceneName);
			loadCount++;
		}

		if (GoogleMobileAdsDemoScript.isBannerFailed && loadCount == 0) {
			Application.LoadLevel (sceneName);
			loadCount++;
		}
	}

	void OnLevelWasLoaded (int level)
	{
		switch (Application.loadedLevelName) {
		
		    case "Menu":
			if (requestcount != 0) {
				Invoke ("RequestJAdBanner", 0.5f);
			}
			Invoke ("DestroyJAdFullScreen", 0.1f);
			requestcount=1;
			Invoke ("LoadJAdBanner", 1.0f);
			break;
		
		    // The delays order the calls: destroy full-screen runs at 0.3 s and the new
		    // full-screen request at 0.8 s.
		    case "KInGame":
			DestroyJAdBanner ();
			Invoke ("DestroyJAdFullScreen", 0.3f);
			Invoke ("RequestJAdFullScreen", 0.8f);
			break;
		
		    case "RollerBallInGame":
			DestroyJAdBanner ();
			Invoke ("RequestJAdFullScreen", 0.5f);
			break;
		
		    case "LevelResult":
			Invoke ("LoadJAdFullScreen", 0.8f);

			break;
		
		    case "LevelFail":
			Invoke ("LoadJAdFullScreen", 0.8f);

			break;
		
		    default :
			break;
		}
	}
}
