/*
 * Enables or mutes this object's audio source from the global music setting, and reruns whenever
 * MusicONOFF raises its toggle event.
 */
using UnityEngine;

public class MusicInLevel : MonoBehaviour {

	AudioSource audioSource;
	public bool level = true;

	void Start()
	{
		MusicONOFF.TurnOnOf += OnEnable;
	}
	
	void OnDestroy()
	{
		MusicONOFF.TurnOnOf -= OnEnable;
	}

	void OnEnable()
	{
		audioSource = GetComponent<AudioSource>();
		audioSource.enabled = false;

	// With level set, the main menu only unmutes the source and leaves it disabled.
	if(level)
	{
		if(LevelsManager.IsInMainMenu)
		{
			audioSource.mute = false;
			return;
		}
	}
	else
	{
		if(!LevelsManager.IsInMainMenu)
		{
			audioSource.mute = false;
			return;
		}
	}

		if(MusicONOFF.music)
		{
			audioSource.enabled = true;
			audioSource.mute = false;
		}
		else
		{
			audioSource.enabled = false;
			audioSource.mute = true;
		}


	}
}
