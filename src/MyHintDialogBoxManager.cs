/*
 * Runs a yes/no confirmation dialog for buying a hint. Setting HintType enables one of three
 * icons, and TitleText and MessageText push their text straight to the labels. OK and Cancel each
 * play a click, go back one screen through MyScreensLoader, then report true or false to
 * dialogBoxDelegate. The clickDisabled flag lets each showing accept only one response.
 */
using UnityEngine;

public class MyHintDialogBoxManager : MonoBehaviour 
{
	public UISprite SolveHintIcon;
	public UISprite ShowLetterHintIcon;
	public UISprite RemoveLetterHintIcon;

	private MyHintEnum _HintType;
	public MyHintEnum HintType
	{
		set
		{
			_HintType = value;
			
			// A value other than these three leaves the icons as they were.
			switch(_HintType)
			{
				case MyHintEnum.HINT_SOLVE_QUESTION:
					SolveHintIcon.enabled = true;
					ShowLetterHintIcon.enabled = false;
					RemoveLetterHintIcon.enabled = false;
					break;
				case MyHintEnum.HINT_SHOW_LETTER:
					SolveHintIcon.enabled = false;
					ShowLetterHintIcon.enabled = true;
					RemoveLetterHintIcon.enabled = false;
					break;
				case MyHintEnum.HINT_REMOVE_LETTER:
					SolveHintIcon.enabled = false;
					ShowLetterHintIcon.enabled = false;
					RemoveLetterHintIcon.enabled = true;
					break;
			}
		}
		
		get
		{
			return _HintType;
		}
	}

	public GameObject OkButton;
	public GameObject CancelButton;

	public UILabel UILabelTitle;
	private string _TitleText;
	public string TitleText
	{
		set
		{
			_TitleText = value;
			UILabelTitle.text = _TitleText;
		}
		
		get
		{
			return _TitleText;
		}
	}

	public UILabel UILabelMessage;
	private string _MessageText;
	public string MessageText
	{
		set
		{
			_MessageText = value;
			UILabelMessage.text = _MessageText;
		}
		
		get
		{
			return _MessageText;
		}
	}

	public delegate void DialogBoxResultDelegate(bool response);
	/// <summary>
	/// Stays assigned after a response, so a later showing reports to the same handler unless it is
	/// replaced.
	/// </summary>
	public DialogBoxResultDelegate dialogBoxDelegate;

	private bool clickDisabled;

	/// <summary>
	/// Starts disabled, and OnEnable re-arms it, so each showing of the dialog accepts one OK or Cancel.
	/// </summary>
	void Awake()
	{
		clickDisabled = true;

		if (OkButton != null)
		{
			// Plain assignment replaces any onClick handler already on the button rather than
			// adding to it.
			UIEventListener.Get(OkButton).onClick = OkButtonOnClick;
		}
		
		if (CancelButton != null)
		{
			UIEventListener.Get(CancelButton).onClick = CancelButtonOnClick;
		}
	}

	void OnEnable()
	{
		clickDisabled = false;
	}
	
	void OkButtonOnClick(GameObject go)
	{
		if(clickDisabled)
		{
			return;
		}
		
		// Set before the sound, GoBack and callback, so a double tap within one showing returns
		// early on the second tap.
		clickDisabled = true;
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();

		// GoBack runs before the callback, so the handler runs after the screen change is
		// requested.
		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();

		if(dialogBoxDelegate != null)
		{
			dialogBoxDelegate(true);
		}
	}
	
	void CancelButtonOnClick(GameObject go)
	{
		if(clickDisabled)
		{
			return;
		}
		
		clickDisabled = true;
		
		GameObject.Find("SoundManager").GetComponent<MySoundManager>().PlaySoundClick();

		GameObject.Find("GameManager").GetComponent<MyScreensLoader>().GoBack();

		if(dialogBoxDelegate != null)
		{
			dialogBoxDelegate(false);
		}
	}
}
