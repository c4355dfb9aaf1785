using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The open screens as a stack: ShowScreen puts one on top, GoBack hides the top one.
/// </summary>
public class MyScreensLoader : MonoBehaviour
{
	public GameObject FirstScreen;

	private Stack<GameObject> screens = new Stack<GameObject>();

	public void StartInterface()
	{
		ShowScreen(FirstScreen);
	}

	public void ShowScreen(GameObject screen)
	{
		screens.Push(screen);
		screen.SetActive(true);
	}

	public void GoBack()
	{
		screens.Pop().SetActive(false);
	}
}
