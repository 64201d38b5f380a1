/*
 * Loads the music setting from PlayerPrefs with on as the default, shows it on a switch button,
 * and on each touch flips it, broadcasts it to listeners and saves it.
 */
using UnityEngine;
using System;

public class MusicONOFF : MonoBehaviour {
	public static System.Action TurnOnOf;
	public static bool music = false;
	public ButtonSwitcher button;

	void Awake()
	{
		music = PlayerPrefs.GetInt("music", 1) == 1;
	}

	void Init()
	{
		button.Change(music);

		if (TurnOnOf != null)
				TurnOnOf();
	}

	void OnEnable()
	{
		button.OnTouched += OnChange;
	}

	void OnDisable()
	{
		button.OnTouched -= OnChange;
	}

	void Start()
	{
		Init();
	}

	void OnChange()
	{
		music = !music;
		SingletonBehaviour<SWRVE_EventsManager>.instance.Music(music);
		Init();
		PlayerPrefs.SetInt("music", music?1:0);
	}
}
