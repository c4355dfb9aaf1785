using UnityEngine;

/// <summary>
/// The fallback chain for the video space, and the coins for a completed video.
/// </summary>
public class MyVideoAdManager : MonoBehaviour
{
	public string[] AdNetworks = {"flurry"};
	public MyFlurryManager FlurryManager;

	public void ShowVideo_TryAnother(string failedNetwork)
	{
		if(MyAdNetworkSelectManager.IsFlurryNext(AdNetworks, failedNetwork, "video"))
		{
			FlurryManager.PlayVideo();
		}
	}

	public void giveCoinsForPlayingVideo()
	{
		MyPlayerPrefsManager.saveCoin(MyPlayerPrefsManager.loadCoin() + MyGameConstants.COIN_WATCH_VIDEO);
	}
}
