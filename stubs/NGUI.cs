// Stand-in for the NGUI UI library: only the members the game's scripts call. Nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour { }

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

/// <summary>A tap on the object is the host calling onClick.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go) =>
		go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
}

public static class Localization
{
	public static string language;
}
