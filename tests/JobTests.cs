using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;
using C = MyGameConstants;

// The engine's state is static: tests run one at a time, each on its own scene and saved data.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	/// <summary>
	/// Debug.Log writes to Console, so every log line ends up here and the tests can search the
	/// log.
	/// </summary>
	private readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// PlayerPrefs reads its file again whenever the data path changes, so a new temp folder
		// makes it start empty.
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Console.SetOut(output);
		FlurryAndroid.NoFill.Clear();
		FlurryAndroid.Calls.Clear();
	}

	private static GameObject Launch(string language)
	{
		// systemLanguage reads this culture: es-ES gives es, whose English name Spanish parses to
		// SystemLanguage.Spanish.
		CultureInfo.CurrentUICulture = new CultureInfo(language);
		var gameManager = new GameObject("GameManager");
		var firstScreen = new GameObject("FirstScreen");
		firstScreen.SetActive(false);
		gameManager.AddComponent<MyGameManager>().gameObject.GetComponent<MyScreensLoader>().FirstScreen = firstScreen;
		Engine.Load(gameManager, firstScreen);
		// Load sends Awake and then OnEnable; this frame then calls Start.
		Engine.Frame();
		return firstScreen;
	}

	[Fact]
	public void LaunchGrantsFirstCoinsOnceCopiesTheDatabasesAndSetsTheLanguage()
	{
		// Read before launching, because the database paths checked below are built from this same
		// folder.
		string data = Application.persistentDataPath;
		Assert.True(Launch("es-ES").activeSelf);
		Assert.Equal(C.COIN_FIRST_TIME, MyPlayerPrefsManager.loadCoin());
		Assert.Equal("Spanish", Localization.language);
		Assert.Equal("URI=file:" + data + "/libquest.dll", C.DB_CONNECTION_STRING_FILE_QUESTION);
		Assert.Equal("URI=file:" + data + "/libgamestate.dll", C.DB_CONNECTION_STRING_FILE_GAMESTATE);
		Assert.Equal("URI=file:" + data + "/libhint.dll", C.DB_CONNECTION_STRING_FILE_HINT);
		string[] files = { "libquest.dll", "libgamestate.dll", "libhint.dll" };
		foreach (string file in files) File.WriteAllText(Path.Combine(data, file), "progress");
		// Marks the saved state, so the second launch can show that it keeps these coins instead
		// of granting the first-time amount again.
		MyPlayerPrefsManager.saveCoin(5);

		// Korean this time, yet the saved language stays Spanish, so only the first launch sets
		// it.
		Launch("ko-KR");
		Assert.Equal(5, MyPlayerPrefsManager.loadCoin());
		// After the second launch, libquest.dll is read back empty while the other two files keep
		// their progress.
		Assert.Equal(new[] { "", "progress", "progress" }, files.Select(f => File.ReadAllText(Path.Combine(data, f))));
		Assert.Equal("Spanish", MyPlayerPrefsManager.loadLanguage());
	}

	[Fact]
	public void ALanguageTheGameLacksGivesTheDefault()
	{
		// SystemLanguage does have French, yet the test expects DEFAULT_LANGUAGE to be used and
		// saved.
		Launch("fr-FR");
		Assert.Equal(C.DEFAULT_LANGUAGE, Localization.language);
		Assert.Equal(C.DEFAULT_LANGUAGE, MyPlayerPrefsManager.loadLanguage());
	}

	/// <summary>
	/// All three ad managers share one object, and that object is also what the Flurry manager is
	/// given as its AdNetworkSelectManager.
	/// </summary>
	private static MyFlurryManager FlurryScene()
	{
		var ads = new GameObject("AdManagers");
		MyFlurryManager flurry = ads.AddComponent<MyFlurryManager>();
		MyVideoAdManager video = ads.AddComponent<MyVideoAdManager>();
		flurry.AdNetworkSelectManager = ads;
		flurry.VideoAdManager = video;
		ads.AddComponent<MyAdNetworkSelectManager>().FlurryManager = video.FlurryManager = flurry;
		Engine.Load(ads);
		Engine.Frame();
		return flurry;
	}

	[Fact]
	public void FlurryShowsEachSpaceAndGrantsCoinsForACompletedVideo()
	{
		MyFlurryManager flurry = FlurryScene();
		Assert.Contains("Flurry session started", output.ToString());
		// An Empty banner size displays nothing at all.
		flurry.ShowBanner(MyBannerSizeEnum.Empty);
		Assert.Empty(FlurryAndroid.Calls);

		flurry.ShowBanner(MyBannerSizeEnum.Banner);
		// In the expected calls, the banner and the interstitial are each displayed once and the
		// video twice.
		FlurryAndroidManager.Raise("spaceDidReceiveAdEvent", C.FLURRY_ID_BANNER);
		flurry.ShowInterstitial();
		FlurryAndroidManager.Raise("spaceDidReceiveAdEvent", C.FLURRY_ID_INTERSTITIAL);
		flurry.PlayVideo();
		FlurryAndroidManager.Raise("spaceDidReceiveAdEvent", C.FLURRY_ID_VIDEO);
		FlurryAndroidManager.Raise("onVideoCompletedEvent", C.FLURRY_ID_VIDEO);
		FlurryAndroidManager.Raise("onAdClosedEvent", C.FLURRY_ID_INTERSTITIAL);
		flurry.DestroyBanner();
		Assert.Equal(new[] { "displayAd: " + C.FLURRY_ID_BANNER, "displayAd: " + C.FLURRY_ID_INTERSTITIAL,
			"displayAd: " + C.FLURRY_ID_VIDEO, "displayAd: " + C.FLURRY_ID_VIDEO, "removeAd: " + C.FLURRY_ID_VIDEO,
			"removeAd: " + C.FLURRY_ID_INTERSTITIAL, "removeAd: " + C.FLURRY_ID_BANNER }, FlurryAndroid.Calls);
		// Coins start at 0 in the fresh folder, so one completed video leaves exactly
		// COIN_WATCH_VIDEO.
		Assert.Equal(C.COIN_WATCH_VIDEO, MyPlayerPrefsManager.loadCoin());
	}

	[Fact]
	public void FailedSpacesGoDownTheFallbackChain()
	{
		MyFlurryManager flurry = FlurryScene();
		FlurryAndroid.NoFill.UnionWith(new[] { C.FLURRY_ID_BANNER, C.FLURRY_ID_INTERSTITIAL });
		flurry.ShowBanner(MyBannerSizeEnum.Banner);
		flurry.ShowInterstitial();
		FlurryAndroidManager.Raise("adNotAvailableForSpaceEvent", C.FLURRY_ID_VIDEO);
		// The failed banner is not removed, but the failed interstitial and the unavailable video
		// are.
		Assert.Equal(new[] { "removeAd: " + C.FLURRY_ID_INTERSTITIAL, "removeAd: " + C.FLURRY_ID_VIDEO },
			FlurryAndroid.Calls);
		// With the chain {"flurry"}, IndexOf gives 0, and 0 + 1 = 1 is past the end, so the next
		// network is none; this is logged once each for the banner, the interstitial and the
		// video.
		Assert.Equal(3, Regex.Matches(output.ToString(), "goes without an ad after flurry; next network: none").Count);

		FlurryAndroid.NoFill.Clear();
		// Failing "other" gives index 0 + 1 = 1, which is flurry, so both the banner and the video
		// are shown.
		string[] chain = { "other", "flurry" };
		flurry.gameObject.GetComponent<MyAdNetworkSelectManager>().AdNetworks = flurry.VideoAdManager.AdNetworks = chain;
		flurry.gameObject.GetComponent<MyAdNetworkSelectManager>().ShowBanner_TryAnother("other");
		flurry.VideoAdManager.ShowVideo_TryAnother("other");
		// Skip(2) passes over the two removeAd calls left from the first half.
		Assert.Equal(new[] { "displayAd: " + C.FLURRY_ID_BANNER, "displayAd: " + C.FLURRY_ID_VIDEO },
			FlurryAndroid.Calls.Skip(2));
	}

	[Fact]
	public void ADisabledFlurryManagerGetsNoCallbacks()
	{
		MyFlurryManager flurry = FlurryScene();
		// Disabling sends OnDisable to the awake manager; after that, the test expects nothing to
		// be displayed.
		flurry.enabled = false;
		flurry.ShowBanner(MyBannerSizeEnum.Banner);
		Assert.Empty(FlurryAndroid.Calls);
	}

	[Fact]
	public void TheHintDialogShowsOneIconAndAnswersOncePerShowing()
	{
		var gameManager = new GameObject("GameManager");
		MyScreensLoader screens = gameManager.AddComponent<MyScreensLoader>();
		var sound = new GameObject("SoundManager");
		sound.AddComponent<MySoundManager>().SoundClick = sound.AddComponent<AudioSource>();
		var dialogObject = new GameObject("HintDialog");
		// Inactive at load, so the dialog wakes only when ShowScreen activates it.
		dialogObject.SetActive(false);
		MyHintDialogBoxManager dialog = dialogObject.AddComponent<MyHintDialogBoxManager>();
		UISprite[] icons = Enumerable.Range(0, 3).Select(i => new GameObject("Icon", dialogObject).AddComponent<UISprite>()).ToArray();
		(dialog.SolveHintIcon, dialog.ShowLetterHintIcon, dialog.RemoveLetterHintIcon) = (icons[0], icons[1], icons[2]);
		dialog.UILabelTitle = new GameObject("Title", dialogObject).AddComponent<UILabel>();
		dialog.UILabelMessage = new GameObject("Message", dialogObject).AddComponent<UILabel>();
		dialog.OkButton = new GameObject("Ok", dialogObject);
		dialog.CancelButton = new GameObject("Cancel", dialogObject);
		var answers = new List<bool>();
		dialog.dialogBoxDelegate = answers.Add;
		Engine.Load(gameManager, sound, dialogObject);

		screens.ShowScreen(dialogObject);
		dialog.HintType = MyHintEnum.HINT_SHOW_LETTER;
		dialog.TitleText = "Title";
		dialog.MessageText = "Message";
		// HINT_SHOW_LETTER enables only the second icon, ShowLetterHintIcon.
		Assert.Equal(new[] { false, true, false }, icons.Select(i => i.enabled));
		Assert.Equal(("Title", "Message"), (dialog.UILabelTitle.text, dialog.UILabelMessage.text));
		UIEventListener.Get(dialog.CancelButton).onClick(dialog.CancelButton);
		// The second tap within one showing is ignored, giving one answer and one click sound per
		// showing.
		UIEventListener.Get(dialog.CancelButton).onClick(dialog.CancelButton);
		Assert.False(dialogObject.activeSelf);

		screens.ShowScreen(dialogObject);
		UIEventListener.Get(dialog.OkButton).onClick(dialog.OkButton);
		UIEventListener.Get(dialog.OkButton).onClick(dialog.OkButton);
		Assert.False(dialogObject.activeSelf);
		// Cancel answers false and OK answers true; each answer hides the dialog.
		Assert.Equal(new[] { false, true }, answers);
		Assert.Equal(2, Regex.Matches(output.ToString(), "AudioSource played").Count);
	}

	[Fact]
	public void TheInAppAdButtonFillsItsThreeLabels()
	{
		var button = new GameObject("InAppAdButton");
		MyInAppAdButtonManager ad = button.AddComponent<MyInAppAdButtonManager>();
		// The labels are filled in child order: order, then name, then description.
		UILabel[] labels = Enumerable.Range(0, 3).Select(i => new GameObject("Label", button).AddComponent<UILabel>()).ToArray();
		Engine.Load(button);
		ad.appOrder = "7";
		ad.appName = "Name";
		ad.appDescription = "Description";
		Assert.Equal(new[] { "7", "Name", "Description" }, labels.Select(l => l.text));
	}

	[Fact]
	public void AnAppIconArrivesFromTheIconServerAsItWasSent()
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		byte[] icon = { 137, 80, 78, 71, 0, 255 };
		File.WriteAllBytes(Path.Combine(folder, "icon.png"), icon);
		using WebApplication server = IconServer.Start(folder, "http://127.0.0.1:0");
		// The game's http fetch reaches this server through the proxy setting; port 0 lets the
		// system pick the port.
		Environment.SetEnvironmentVariable("http_proxy", server.Urls.First());
		var button = new GameObject("InAppAdButton");
		MyInAppAdButtonManager ad = button.AddComponent<MyInAppAdButtonManager>();
		UITexture texture = new GameObject("Icon", button).AddComponent<UITexture>();
		Engine.Load(button);
		ad.appIcon = "icon.png";
		// The texture keeps the fetched bytes, so they must match the file byte for byte.
		Assert.Equal(icon, ((Texture2D)texture.mainTexture).bytes);
	}

	/// <summary>
	/// Only 1 to 3 have names; 0 and 4 fall outside that range and give No category.
	/// </summary>
	[Fact]
	public void CategoryNamesCoverOneToThree() =>
		Assert.Equal(new[] { "Category1", "Category2", "Category3", "No category", "No category" },
			new[] { 1, 2, 3, 0, 4 }.Select(C.GetCategoryName));
}
