/*
 * Bridges the Flurry Android plugin to the game's ad flow: ShowBanner, ShowInterstitial and
 * PlayVideo only request an ad for a space, and the plugin's events then decide whether to display
 * it or fall back. When a space reports no ad or a failed fetch, the banner and interstitial
 * requests go to MyAdNetworkSelectManager and the video request goes to MyVideoAdManager, each
 * tagged "flurry" so another network can be tried. The two visibility flags are cleared on each
 * banner or interstitial request and set on first display, so a later receive event for that space
 * does not display it again. Start opens the Flurry session.
 */
using UnityEngine;

public class MyFlurryManager : MonoBehaviour
{
	/// <summary>
	/// Must carry a MyAdNetworkSelectManager component; the fallback handlers fetch it with
	/// GetComponent on every call.
	/// </summary>
	public GameObject AdNetworkSelectManager;
	public MyVideoAdManager VideoAdManager;

	/// <summary>
	/// Cleared by ShowBanner and the fallback handlers, set after displayAd in
	/// spaceDidReceiveAdEvent.
	/// </summary>
	private bool isBannerVisible;
	private bool isInterstitialVisible;

	/// <summary>
	/// Each += here is paired with a -= in OnDisable, so disabling and re-enabling the object never
	/// leaves a handler attached twice.
	/// </summary>
	void OnEnable()
	{
		FlurryAndroidManager.adAvailableForSpaceEvent += adAvailableForSpaceEvent;
		FlurryAndroidManager.adNotAvailableForSpaceEvent += adNotAvailableForSpaceEvent;
		FlurryAndroidManager.onAdClosedEvent += onAdClosedEvent;
		FlurryAndroidManager.onApplicationExitEvent += onApplicationExitEvent;
		FlurryAndroidManager.onRenderFailedEvent += onRenderFailedEvent;
		FlurryAndroidManager.spaceDidFailToReceiveAdEvent += spaceDidFailToReceiveAdEvent;
		FlurryAndroidManager.spaceDidReceiveAdEvent += spaceDidReceiveAdEvent;
		
		FlurryAndroidManager.onAdClickedEvent += onAdClickedEvent;
		FlurryAndroidManager.onAdOpenedEvent += onAdOpenedEvent;
		FlurryAndroidManager.onVideoCompletedEvent += onVideoCompletedEvent;
	}
	
	void OnDisable()
	{
		FlurryAndroidManager.adAvailableForSpaceEvent -= adAvailableForSpaceEvent;
		FlurryAndroidManager.adNotAvailableForSpaceEvent -= adNotAvailableForSpaceEvent;
		FlurryAndroidManager.onAdClosedEvent -= onAdClosedEvent;
		FlurryAndroidManager.onApplicationExitEvent -= onApplicationExitEvent;
		FlurryAndroidManager.onRenderFailedEvent -= onRenderFailedEvent;
		FlurryAndroidManager.spaceDidFailToReceiveAdEvent -= spaceDidFailToReceiveAdEvent;
		FlurryAndroidManager.spaceDidReceiveAdEvent -= spaceDidReceiveAdEvent;
		
		FlurryAndroidManager.onAdClickedEvent -= onAdClickedEvent;
		FlurryAndroidManager.onAdOpenedEvent -= onAdOpenedEvent;
		FlurryAndroidManager.onVideoCompletedEvent -= onVideoCompletedEvent;
	}

	void Start() 
	{
		// Unity runs Start after OnEnable, so the event handlers are already attached when the
		// session opens.
		FlurryAndroid.onStartSession(MyGameConstants.FLURRY_APP_API_KEY, true, false);
	}

	public void ShowBanner(MyBannerSizeEnum selectedBannerSize)
	{
		// An Empty size means no banner is wanted, so neither the fetch nor the flag reset
		// happens; any other size is fetched at the top banner placement.
		if(selectedBannerSize == MyBannerSizeEnum.Empty)
		{
			return;
		}

		isBannerVisible = false;
		// Only requests the ad; it is shown later in spaceDidReceiveAdEvent.
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.BannerTop);
	}

	public void ShowInterstitial()
	{
		isInterstitialVisible = false;
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.FullScreen);
	}

	public void PlayVideo()
	{
		// Video has no visibility flag, so every receive event for the video space calls
		// displayAd.
		FlurryAndroid.fetchAdsForSpace(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.FullScreen);
	}

	public void DestroyBanner()
	{
		Debug.Log("My Flurry DestroyBanner");
		FlurryAndroid.removeAd(MyGameConstants.FLURRY_ID_BANNER);
	}

	void adAvailableForSpaceEvent(string adSpace)
	{
		Debug.Log("My Flurry adAvailableForSpaceEvent: " + adSpace);
	}

	void adNotAvailableForSpaceEvent(string adSpace)
	{
		Debug.Log("My Flurry adNotAvailableForSpaceEvent: " + adSpace);

		// Spaces are matched by exact string equality against the constants; an unmatched space is
		// only logged.
		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER))
		{
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
			isBannerVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL))
		{
			// The interstitial and video paths remove the space before handing off; the banner
			// path does not.
			FlurryAndroid.removeAd(adSpace);
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
			isInterstitialVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO))
		{
			FlurryAndroid.removeAd(adSpace);
			VideoAdManager.ShowVideo_TryAnother("flurry");
		}
	}

	/// <summary>
	/// Routes failures exactly as adNotAvailableForSpaceEvent does.
	/// </summary>
	void spaceDidFailToReceiveAdEvent(string adSpace)
	{
		Debug.Log("My Flurry spaceDidFailToReceiveAdEvent: " + adSpace);

		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER))
		{
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("flurry");
			isBannerVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL))
		{
			FlurryAndroid.removeAd(adSpace);
			AdNetworkSelectManager.GetComponent<MyAdNetworkSelectManager>().ShowInterstitial_TryAnother("flurry");
			isInterstitialVisible = false;
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO))
		{
			FlurryAndroid.removeAd(adSpace);
			VideoAdManager.ShowVideo_TryAnother("flurry");
		}
	}

	void spaceDidReceiveAdEvent(string adSpace)
	{
		Debug.Log("My Flurry spaceDidReceiveAdEvent: " + adSpace);

		if(adSpace.Equals(MyGameConstants.FLURRY_ID_BANNER))
		{
			// Skips display when the banner is already shown for the current request.
			if (isBannerVisible == false)
			{
				FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_BANNER, FlurryAdPlacement.BannerTop,
				                        1000);
				isBannerVisible = true;
			}
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_INTERSTITIAL))
		{
			if (isInterstitialVisible == false)
			{
				FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_INTERSTITIAL, FlurryAdPlacement.FullScreen,
				                        1000);
				isInterstitialVisible = true;
			}
		}
		else if(adSpace.Equals(MyGameConstants.FLURRY_ID_VIDEO))
		{
			FlurryAndroid.displayAd(MyGameConstants.FLURRY_ID_VIDEO, FlurryAdPlacement.FullScreen,
			                        1000);
		}
	}
	
	void onVideoCompletedEvent(string adSpace)
	{
		// Removes the space before rewarding, so the reward call runs with the ad already taken
		// down.
		FlurryAndroid.removeAd(adSpace);
		Debug.Log("My Flurry onVideoCompletedEvent: " + adSpace);
		VideoAdManager.giveCoinsForPlayingVideo();
	}

	void onAdClosedEvent(string adSpace)
	{
		Debug.Log("My Flurry onAdClosedEvent: " + adSpace);
		// Any closed space is removed, whichever of the three it is.
		FlurryAndroid.removeAd(adSpace);
	}

	void onApplicationExitEvent(string adSpace)
	{
		Debug.Log("My Flurry onApplicationExitEvent: " + adSpace);
	}

	void onRenderFailedEvent(string adSpace)
	{
		Debug.Log("My Flurry onRenderFailedEvent: " + adSpace);
	}
	
	void onAdClickedEvent(string adSpace)
	{
		Debug.Log("My Flurry onAdClickedEvent: " + adSpace);
	}
	
	void onAdOpenedEvent(string adSpace)
	{
		Debug.Log("My Flurry onAdOpenedEvent: " + adSpace);
	}
}
