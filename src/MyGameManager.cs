/*
 * Prepares the game on launch and then hands control to the screen loader. It grants the first-run
 * coins, points the three database connection strings at files in the persistent data path, copies
 * those files out of streaming assets, and picks a language on first run. StartInterface is called
 * last, so screens that open a database find both the connection strings and the files already in
 * place.
 */
using UnityEngine;

[RequireComponent(typeof(MyScreensLoader))]
public class MyGameManager : MonoBehaviour
{
	void Start()
	{
		// A stored 0 marks a first run: 1000 coins are saved and the flag becomes 1, so later
		// launches skip this grant.
		if(MyPlayerPrefsManager.loadZeroIfFirstTime() == 0)
		{
			MyPlayerPrefsManager.saveCoin(MyGameConstants.COIN_FIRST_TIME);
			MyPlayerPrefsManager.saveZeroIfFirstTime(1);
		}

		MyGameConstants.DB_CONNECTION_STRING_FILE_QUESTION = "URI=file:" + Application.persistentDataPath
			+ "/" + MyGameConstants.FILE_QUESTION_NAME;
		MyGameConstants.DB_CONNECTION_STRING_FILE_GAMESTATE = "URI=file:" + Application.persistentDataPath
			+ "/" + MyGameConstants.FILE_GAMESTATE_NAME;
		MyGameConstants.DB_CONNECTION_STRING_FILE_HINT = "URI=file:" + Application.persistentDataPath
			+ "/" + MyGameConstants.FILE_HINT_NAME;
		
		// The question file is overwritten on every launch, while game state and hints are copied
		// only when absent, so saved progress survives and question data is refreshed from the
		// bundled copy.
		CopyFile(MyGameConstants.FILE_QUESTION_NAME);
		CopyFileIfNoFile(MyGameConstants.FILE_GAMESTATE_NAME);
		CopyFileIfNoFile(MyGameConstants.FILE_HINT_NAME);

		// Runs only while no language has been saved, so a stored choice is never replaced.
		if(MyPlayerPrefsManager.loadLanguage().Equals(string.Empty))
		{
			string s = Application.systemLanguage.ToString();
			
			Debug.Log(s);
			
			int i = 0;
			
			for(i=0; i < MyGameConstants.AVAILABLE_LANGUAGES.Length; i++)
			{
				if(s.Equals(MyGameConstants.AVAILABLE_LANGUAGES[i]))
				{
					Localization.language = MyGameConstants.AVAILABLE_LANGUAGES[i];
					MyPlayerPrefsManager.saveLanguage(MyGameConstants.AVAILABLE_LANGUAGES[i]);
					break;
				}
			}
			
			// The loop leaves i at Length only when nothing matched; for a system language of
			// "French", i ends at 3 and English is saved.
			if(i >= MyGameConstants.AVAILABLE_LANGUAGES.Length)
			{
				Localization.language = MyGameConstants.DEFAULT_LANGUAGE;
				MyPlayerPrefsManager.saveLanguage(MyGameConstants.DEFAULT_LANGUAGE);
			}
		}
		
		Debug.Log("MyGameManager. End SetLanguage. Time:" + Time.realtimeSinceStartup);
		
		Debug.Log("MyGameManager. Start StartInterface. Time:" + Time.realtimeSinceStartup);
		// Requires a scene object named exactly "GameManager" carrying MyScreensLoader.
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().StartInterface();
		Debug.Log("MyGameManager. End StartInterface. Time:" + Time.realtimeSinceStartup);
	}

	public void CopyFileIfNoFile(string filename)
	{
		string target = Application.persistentDataPath + "/" + filename;
		
		if(!System.IO.File.Exists(target))
		{
			WWW file = new WWW(Application.streamingAssetsPath + "/" + filename);
			while (!file.isDone) {}
			System.IO.File.WriteAllBytes(target, file.bytes);
		}
	}

	public void CopyFile(string filename)
	{
		string target = Application.persistentDataPath + "/" + filename;
		
		WWW file = new WWW(Application.streamingAssetsPath + "/" + filename);
		while (!file.isDone) {}
		System.IO.File.WriteAllBytes(target, file.bytes);
	}
}
