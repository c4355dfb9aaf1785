/*
 * Fills one button of the game's own app list. Setting order, name or description writes to the
 * first, second or third child UILabel, while setting the icon starts a coroutine that downloads
 * the image and puts it on the child UITexture. The URL is only stored.
 */
using UnityEngine;
using System.Collections;

public class MyInAppAdButtonManager : MonoBehaviour 
{
	private string _order;
	public string appOrder 
	{
		get
		{
			return _order;
		}

		set
		{
			_order = value;
			// The index depends on the order GetComponentsInChildren returns labels, and the
			// button needs at least three child labels.
			this.gameObject.GetComponentsInChildren<UILabel>()[0].text = _order;
		}
	}

	private string _icon;
	public string appIcon 
	{
		get
		{
			return _icon;
		}
		
		set
		{
			_icon = value;
			// StartCoroutine fails if the GameObject is inactive, so the icon should be set while
			// the button is active.
			StartCoroutine(ChangeIcon());
		}
	}

	private string _name;
	public string appName 
	{
		get
		{
			return _name;
		}
		
		set
		{
			_name = value;
			this.gameObject.GetComponentsInChildren<UILabel>()[1].text = _name;
		}
	}
	
	private string _description;
	public string appDescription 
	{
		get
		{
			return _description;
		}
		
		set
		{
			_description = value;
			this.gameObject.GetComponentsInChildren<UILabel>()[2].text = _description;
		}
	}

	private string _url;
	public string appURL 
	{
		get
		{
			return _url;
		}
		
		set
		{
			_url = value;
		}
	}

	IEnumerator ChangeIcon()
	{
		string iconURL = "http://dratavan.example/icons/" + _icon;
		WWW www = new WWW(iconURL);
		// The coroutine waits here for the download before reading the texture.
		yield return www;
		UITexture texture_icon = this.gameObject.GetComponentInChildren<UITexture>();
		texture_icon.mainTexture = www.texture;
	}
}
