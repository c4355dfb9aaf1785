// Stand-in for Flurry's Android plug-in, an ad service: no ads are fetched or drawn. A fetch is
// answered at once, and what is displayed and removed is logged and recorded in order.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public enum FlurryAdPlacement { BannerTop, FullScreen }

#pragma warning disable CS0067 // raised through Raise, by name
public static class FlurryAndroidManager
{
	public static event Action<string> adAvailableForSpaceEvent, adNotAvailableForSpaceEvent, onAdClosedEvent,
		onApplicationExitEvent, onRenderFailedEvent, spaceDidFailToReceiveAdEvent, spaceDidReceiveAdEvent,
		onAdClickedEvent, onAdOpenedEvent, onVideoCompletedEvent;

	/// <summary>The plug-in side raises the event of that name for the ad space.</summary>
	public static void Raise(string eventName, string adSpace) =>
		((Action<string>)typeof(FlurryAndroidManager).GetField(eventName, BindingFlags.Static | BindingFlags.NonPublic)
			.GetValue(null))?.Invoke(adSpace);
}

public static class FlurryAndroid
{
	/// <summary>The spaces that the host has said have no fill.</summary>
	public static readonly HashSet<string> NoFill = new HashSet<string>();
	/// <summary>"displayAd: space" and "removeAd: space", in the order they were called.</summary>
	public static readonly List<string> Calls = new List<string>();

	public static void onStartSession(string apiKey, bool firstFlag, bool secondFlag) =>
		Debug.Log("Flurry session started: " + apiKey);

	public static void fetchAdsForSpace(string adSpace, FlurryAdPlacement placement) =>
		FlurryAndroidManager.Raise(NoFill.Contains(adSpace) ? "spaceDidFailToReceiveAdEvent" : "spaceDidReceiveAdEvent",
			adSpace);

	public static void displayAd(string adSpace, FlurryAdPlacement placement, long timeout) =>
		Record("displayAd: " + adSpace);

	public static void removeAd(string adSpace) => Record("removeAd: " + adSpace);

	private static void Record(string call)
	{
		Calls.Add(call);
		Debug.Log("Flurry " + call);
	}
}
