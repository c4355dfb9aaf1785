/*
 * Reads and writes the saved ZeroIfFirstTime value, coin count and language through PlayerPrefs
 * under fixed keys. Each save calls PlayerPrefs.Save, so the file is written at once. Loads give 0
 * or an empty string when nothing has been saved.
 */
using UnityEngine;

/// <summary>
/// The player's saved state, on PlayerPrefs.
/// </summary>
public static class MyPlayerPrefsManager
{
	public static int loadZeroIfFirstTime()
	{
		return PlayerPrefs.GetInt("ZeroIfFirstTime", 0);
	}

	public static void saveZeroIfFirstTime(int value)
	{
		PlayerPrefs.SetInt("ZeroIfFirstTime", value);
		PlayerPrefs.Save();
	}

	public static int loadCoin()
	{
		return PlayerPrefs.GetInt("Coin", 0);
	}

	public static void saveCoin(int coin)
	{
		PlayerPrefs.SetInt("Coin", coin);
		PlayerPrefs.Save();
	}

	public static string loadLanguage()
	{
		return PlayerPrefs.GetString("Language", string.Empty);
	}

	public static void saveLanguage(string language)
	{
		PlayerPrefs.SetString("Language", language);
		PlayerPrefs.Save();
	}
}
