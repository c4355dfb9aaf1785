using UnityEngine;

/// <summary>
/// The fallback chain: a space that one ad network failed to fill goes to the next network in
/// AdNetworks. Flurry is the one network with a manager here; past the end of the list the space
/// goes without an ad.
/// </summary>
public class MyAdNetworkSelectManager : MonoBehaviour
{
	public string[] AdNetworks = {"flurry"};
	public MyBannerSizeEnum BannerSize = MyBannerSizeEnum.Banner;
	public MyFlurryManager FlurryManager;

	public void ShowBanner_TryAnother(string failedNetwork)
	{
		if(IsFlurryNext(AdNetworks, failedNetwork, "banner"))
		{
			FlurryManager.ShowBanner(BannerSize);
		}
	}

	public void ShowInterstitial_TryAnother(string failedNetwork)
	{
		if(IsFlurryNext(AdNetworks, failedNetwork, "interstitial"))
		{
			FlurryManager.ShowInterstitial();
		}
	}

	/// <summary>
	/// Whether Flurry is the network after failedNetwork in the chain; otherwise logs that the space
	/// goes without an ad, as no manager here can show it.
	/// </summary>
	public static bool IsFlurryNext(string[] adNetworks, string failedNetwork, string space)
	{
		int i = System.Array.IndexOf(adNetworks, failedNetwork) + 1;
		string next = i < adNetworks.Length ? adNetworks[i] : "none";

		if(next != "flurry")
		{
			Debug.Log("My AdNetworkSelect: the " + space + " goes without an ad after " + failedNetwork
				+ "; next network: " + next);
		}

		return next == "flurry";
	}
}
