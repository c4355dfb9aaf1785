// The example host: builds the scene as the engine would load it, runs the first frame, then does
// what the player and the ad network would.
using UnityEngine;

var gameManager = new GameObject("GameManager");
var firstScreen = new GameObject("MainMenuScreen");
// Starts inactive, so Load wakes nothing on it; the tests expect it to be active after the first
// frame.
firstScreen.SetActive(false);
gameManager.AddComponent<MyGameManager>();
MyScreensLoader screensLoader = gameManager.GetComponent<MyScreensLoader>();
screensLoader.FirstScreen = firstScreen;

var soundManager = new GameObject("SoundManager");
soundManager.AddComponent<MySoundManager>().SoundClick = new GameObject("SoundClick", soundManager).AddComponent<AudioSource>();

var ads = new GameObject("AdManagers");
var selectObject = new GameObject("AdNetworkSelectManager", ads);
MyFlurryManager flurry = new GameObject("FlurryManager", ads).AddComponent<MyFlurryManager>();
MyAdNetworkSelectManager select = selectObject.AddComponent<MyAdNetworkSelectManager>();
MyVideoAdManager video = new GameObject("VideoAdManager", ads).AddComponent<MyVideoAdManager>();
flurry.AdNetworkSelectManager = selectObject;
flurry.VideoAdManager = video;
// One chained assignment gives both the select manager and the video manager the same Flurry
// manager.
select.FlurryManager = video.FlurryManager = flurry;

var hintDialogObject = new GameObject("HintDialog");
// Inactive at load, so the dialog stays asleep until ShowScreen activates it below.
hintDialogObject.SetActive(false);
MyHintDialogBoxManager hintDialog = hintDialogObject.AddComponent<MyHintDialogBoxManager>();
hintDialog.SolveHintIcon = new GameObject("SolveHintIcon", hintDialogObject).AddComponent<UISprite>();
hintDialog.ShowLetterHintIcon = new GameObject("ShowLetterHintIcon", hintDialogObject).AddComponent<UISprite>();
hintDialog.RemoveLetterHintIcon = new GameObject("RemoveLetterHintIcon", hintDialogObject).AddComponent<UISprite>();
hintDialog.UILabelTitle = new GameObject("Title", hintDialogObject).AddComponent<UILabel>();
hintDialog.UILabelMessage = new GameObject("Message", hintDialogObject).AddComponent<UILabel>();
hintDialog.OkButton = new GameObject("OkButton", hintDialogObject);
hintDialog.CancelButton = new GameObject("CancelButton", hintDialogObject);

var inAppAdObject = new GameObject("InAppAdButton");
MyInAppAdButtonManager inAppAd = inAppAdObject.AddComponent<MyInAppAdButtonManager>();
foreach (string label in new[] { "Order", "Name", "Description" })
	new GameObject(label, inAppAdObject).AddComponent<UILabel>();
new GameObject("Icon", inAppAdObject).AddComponent<UITexture>();

Engine.Load(gameManager, firstScreen, soundManager, ads, hintDialogObject, inAppAdObject);
// Calls Start once on each enabled component under an active root; the tests expect a first launch
// on empty data to grant COIN_FIRST_TIME coins.
Engine.Frame();
Debug.Log("Host: coins after launch: " + MyPlayerPrefsManager.loadCoin());

flurry.ShowBanner(select.BannerSize);
FlurryAndroid.NoFill.Add(MyGameConstants.FLURRY_ID_INTERSTITIAL);
flurry.ShowInterstitial();
flurry.PlayVideo();
// Raised as the plug-in would raise it; the tests expect this to add COIN_WATCH_VIDEO coins.
FlurryAndroidManager.Raise("onVideoCompletedEvent", MyGameConstants.FLURRY_ID_VIDEO);
Debug.Log("Host: coins after the video: " + MyPlayerPrefsManager.loadCoin());

hintDialog.dialogBoxDelegate = answer => Debug.Log("Host: the hint dialog answered " + answer);
// Cancel first, then OK. The dialog is shown again on each pass because an answer hides it, and it
// answers only once per showing.
foreach (GameObject button in new[] { hintDialog.CancelButton, hintDialog.OkButton })
{
	screensLoader.ShowScreen(hintDialogObject);
	hintDialog.HintType = MyHintEnum.HINT_SHOW_LETTER;
	hintDialog.TitleText = "Show a letter";
	hintDialog.MessageText = "Show one letter for " + MyGameConstants.COIN_HINT_SHOW_LETTER + " coins?";
	Debug.Log("Host: tap " + button.name);
	// Get returns the listener already on the button and adds one only if none is there.
	UIEventListener.Get(button).onClick(button);
}

inAppAd.appOrder = "1";
inAppAd.appName = MyGameConstants.APP_NAME_DEFAULT;
inAppAd.appDescription = "Find the animal hidden in each picture.";
// Only objects active in the hierarchy are searched, each parent before its children, so the
// labels come out in the order they were created.
foreach (UILabel label in inAppAdObject.GetComponentsInChildren<UILabel>())
	Debug.Log("Host: in-app ad label " + label.gameObject.name + ": " + label.text);

inAppAd.appIcon = "placeholder.png";
Debug.Log("Host: in-app ad icon arrived: " + ((Texture2D)inAppAdObject.GetComponentInChildren<UITexture>().mainTexture).bytes.Length + " bytes");
