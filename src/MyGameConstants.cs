/// <summary>
/// Holds the game's settings in one place: ad network identifiers, the Flurry space names that
/// MyFlurryManager compares event strings against, coin rewards and prices, purchase ids and
/// default prices, database filenames, font resource paths, languages and UI id prefixes. Const
/// members are copied into calling code when it is compiled, while static fields are read at
/// runtime and can be reassigned; MyGameManager.Start uses that to fill in the database connection
/// strings. GetCategoryName maps the fixed category ids to display names.
/// </summary>
public class MyGameConstants
{
	public const string APP_NAME_DEFAULT = "Guess the Hidden Animal";
	public const string APP_BUNDLE_NAME = "com.dratavan.hiddenanimal";
	
	// IN-APP AD
	public const string AD_NETWORK_SELECT_URL = "http://dratavan.example/select_ad_network_v2.php";
	public const string IN_APP_AD_URL = "http://dratavan.example/in_app_ad.php";
	public const string IN_APP_AD_PLATFORM = "1";
	
	// INMOBI IDs
	public const string INMOBI_ID = "YOUR_INMOBI_ID";
	
	// ADMOB
	public const string ADMOB_ID_BANNER_ANDROID = "YOUR_ADMOB_BANNER_ID";
	public const string ADMOB_ID_INTERSTITIAL_ANDROID = "YOUR_ADMOB_INTERSTITIAL_ID";
	public const string ADMOB_TEST_DEVICE = "YOUR_ADMOB_TEST_DEVICE";
	public const int ADMOB_NUMBER_SCREENS_FOR_INTERSTITIAL = 45;
	
	// TAPJOY
	public const string TAPJOY_APPID = "YOUR_TAPJOY_APP_ID";
	public const string TAPJOY_SECRETKEY = "YOUR_TAPJOY_SECRET_KEY";
	
	// AdColony
	public const string ADCOLONY_CLIENT_OPTIONS = "version:1.00,store:google";
	public const string ADCOLONY_APPID = "YOUR_ADCOLONY_APP_ID";
	public const string ADCOLONY_ZONEID = "YOUR_ADCOLONY_ZONE_ID";

	// Vungle
	public const string VUNGLE_APP_ID = "com.dratavan.hiddenanimal";
	
	//Flurry
	public const string FLURRY_APP_API_KEY = "YOUR_FLURRY_API_KEY";
	/// <summary>
	/// MyFlurryManager compares incoming adSpace strings to these with Equals, so each must exactly
	/// match what the plugin reports and the three must differ, or events reach no branch.
	/// </summary>
	public const string FLURRY_ID_BANNER = "Guess the Hidden Animal - Banner";
	public const string FLURRY_ID_INTERSTITIAL = "Guess the Hidden Animal - Interstitial";
	public const string FLURRY_ID_VIDEO = "Guess the Hidden Animal - Video";
	public const int MAX_VIDEO_PLAY_PER_DAY = 5;
	
	// GooglePlay
	public const string GOOGLE_PLAY_SECRET = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	// IAP IDs
	public const string COIN_PACK1_ID = "coinpack1";
	public const string COIN_PACK2_ID = "coinpack2";
	public const string COIN_PACK3_ID = "coinpack3";
	public const string COIN_PACK4_ID = "coinpack4";
	public const string COIN_PACK5_ID = "coinpack5";
	
	//IAP Coin Amount
	/// <summary>
	/// These are static fields, not const, so any code can reassign them at runtime.
	/// </summary>
	public static int COIN_PACK1_COIN_AMOUNT = 1000;
	public static int COIN_PACK2_COIN_AMOUNT = 2500;
	public static int COIN_PACK3_COIN_AMOUNT = 7500;
	public static int COIN_PACK4_COIN_AMOUNT = 20000;
	public static int COIN_PACK5_COIN_AMOUNT = 50000;
	
	//IAP Default Price
	public static string COIN_PACK1_DEFAULT_PRICE = "USD$0.99";
	public static string COIN_PACK2_DEFAULT_PRICE = "USD$1.99";
	public static string COIN_PACK3_DEFAULT_PRICE = "USD$4.99";
	public static string COIN_PACK4_DEFAULT_PRICE = "USD$9.99";
	public static string COIN_PACK5_DEFAULT_PRICE = "USD$19.99";
	
	// FILENAMES
	public static string FILE_QUESTION_NAME = "libquest.dll";
	public static string FILE_GAMESTATE_NAME = "libgamestate.dll";
	public static string FILE_HINT_NAME = "libhint.dll";

	//CONNECTIONSTRINGS
	/// <summary>
	/// Stay null until MyGameManager.Start builds them from Application.persistentDataPath.
	/// Anything opening a database before then gets a null connection string.
	/// </summary>
	public static string DB_CONNECTION_STRING_FILE_QUESTION;
	public static string DB_CONNECTION_STRING_FILE_GAMESTATE;
	public static string DB_CONNECTION_STRING_FILE_HINT;
	
	public const float INITIAL_QUESTION_SCALE = 3f;
	/// <summary>
	/// Granted once by MyGameManager.Start on first run; 1000 coins covers, for example, five
	/// show-letter hints at 200 each, or twenty remove-letter hints at 50.
	/// </summary>
	public const int COIN_FIRST_TIME = 1000;
	public const int COIN_FREE_PER_DAY = 100;
	public const int COIN_SOLVE_LEVEL = 70;
	public const int COIN_SOLVE_STAGE = 100;
	public const int COIN_SOLVE_CATEGORY = 100;
	/// <summary>
	/// Hint prices: a full solve at 300 costs as much as one show-letter plus two remove-letter
	/// hints (200 + 50 + 50).
	/// </summary>
	public const int COIN_HINT_SHOW_LETTER = 200;
	public const int COIN_HINT_REMOVE_LETTER = 50;
	public const int COIN_HINT_SOLVE_QUESTION = 300;
	public const int COIN_FACEBOOK_APP_SHARE = 250;
	public const int COIN_FACEBOOK_LIKE_US = 250;
	public const int COIN_RATE_APP = 250;
	public const int COIN_ZOOM = 20;
	public const int COIN_WATCH_VIDEO = 30;
	public const int COIN_HIDE_SQUARE = 5;
	
	//MARKET INFORMATION
	public const string APP_MARKET_URL = "market://details?id=com.dratavan.hiddenanimal";
	public const string APP_WEB_URL = "http://play.google.com/store/apps/details?id=com.dratavan.hiddenanimal";
	public const string COMPANY_NAME = "DrataVan";
	public const string COMPANY_URL = "www.dratavan.example";
	public const string WEBSITE_URL = "market://search?q=pub:DrataVan";
	public const string FACEBOOK_PAGE_URL = "http://www.facebook.com/dratavan";
	public const string FACEBOOK_MARKET_URL = "fb://page/YOUR_FACEBOOK_PAGE_ID";

	//FONT NAMES
	public static string FONT_TITLE_KOREAN = "Fonts/aHanuiM";
	public static string FONT_TITLE_LATIN = "Fonts/Cabin-Bold-TTF";
	public static string FONT_MESSAGE_LATIN = "Fonts/MICROSS";
	public static string FONT_MESSAGE_KOREAN = "Fonts/aHanuiL";
	public static string FONT_OTHER_LATIN = "Fonts/Broadway_latin";
	public static string FONT_OTHER_KOREAN = "Fonts/aHanuiM";
	
	public static float FONT_TITLE_KOREAN_Y_CHANGE = 0.03f;
	public static float FONT_MESSAGE_KOREAN_Y_CHANGE = 0.05f;
	public static float FONT_OTHER_KOREAN_Y_CHANGE = 0.03f;
	
	/// <summary>
	/// MyGameManager compares these with Application.systemLanguage.ToString(), so each entry must
	/// be spelled as that enum name; a device language not listed falls back to DEFAULT_LANGUAGE.
	/// </summary>
	public static string[] AVAILABLE_LANGUAGES = {"English", "Spanish", "Korean"};

	//TERMINAL_PARAMETERS
	/// <summary>
	/// Compile-time constants; changing one takes a rebuild.
	/// </summary>
	public const bool USE_CHOOSE_CATEGORY = false;
	public const bool USE_CHOOSE_STAGE = true;
	public const bool USE_CHOOSE_LEVEL = true;
	public const bool USE_IMAGE_IN_LEVEL_BUTTON = false;
	public const bool ONLY_USE_DEFAULT_LANGUAGE = false;
	/// <summary>
	/// Used as the fallback language, so it should also appear in AVAILABLE_LANGUAGES.
	/// </summary>
	public const string DEFAULT_LANGUAGE = "English";
	public const bool SUPPORT_KOREAN = true;
	
	/// <summary>
	/// The prefixes step by 1000, so a value below 1000 added to one prefix, such as 1000 + 5 =
	/// 1005, cannot collide with a value from the next range starting at 2000.
	/// </summary>
	public const int PREFIX_ANSWER_ID = 1000;
	public const int PREFIX_OPTION_ID = 2000;
	public const int PREFIX_OPTION_BACK_ID = 3000;
	public const int PREFIX_ANSWER_BLANK_SPACE_ID = 4000;
	public const int PREFIX_STAGE_BUTTON_ID = 5000;
	public const int PREFIX_LEVEL_BUTTON_ID = 6000;
	public const int PREFIX_IP_APP_AD_ID = 7000;

	/// <summary>
	/// Ids 1 to 3 have fixed names; every other id, including 0 or a negative one, returns "No
	/// category" rather than failing.
	/// </summary>
	public static string GetCategoryName(int categoryId)
	{
		switch(categoryId)
		{
			case 1:
				return "Category1";
			case 2:
				return "Category2";
			case 3:
				return "Category3";
			default:
				return "No category";
		}
	}
}
