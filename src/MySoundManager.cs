/*
 * Plays the click through its AudioSource, which must be assigned first.
 */
using UnityEngine;

public class MySoundManager : MonoBehaviour
{
	public AudioSource SoundClick;

	public void PlaySoundClick()
	{
		SoundClick.Play();
	}
}
