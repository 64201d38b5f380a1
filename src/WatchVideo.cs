/*
 * A menu button that plays a rewarded video ad. On touch it records the time in a shared static
 * field, sends analytics events and calls the matching ad controller, then shows a Unity Ads
 * advertisement. The window that was active before can be handed to the GUI manager.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class WatchVideo : MenuButton
{
	public static DateTime dataTime;
	public GameObject PreviousWindow = null;
	public WatchVideoButton type;


	/// <summary>
	/// Unity Ads is initialized with test mode off, and the start time is stored in the static
	/// dataTime.
	/// </summary>
	void Start()
	{
		dataTime = System.DateTime.Now;
		Advertisement.Initialize("YOUR_GAME_ID", false);
		Debug.Log("Watch Video Called");
	}
	public override void OnTouch()
	{
		dataTime = System.DateTime.Now;
		SingletonBehaviour<SWRVE_EventsManager>.instance.WatchVideo();
		// The previous window is passed on only when one was assigned in the inspector.
		if(PreviousWindow != null)
			SingletonBehaviour<GuiManager>.instance.previousWindow = PreviousWindow;
		if(type == WatchVideoButton.HEALTH)
		{
			SingletonBehaviour<SWRVE_EventsManager>.instance.WatchVideoSpecifed("health");
			SingletonBehaviour<AdColonyController>.instance.HealthPackAd();
			Advertisement.Show();
		}
		if(type == WatchVideoButton.FUEL_UP)
		{
			SingletonBehaviour<SWRVE_EventsManager>.instance.WatchVideoSpecifed("fuel_up");
			SingletonBehaviour<AdColonyController>.instance.FuelUpAd();
			Advertisement.Show();
		}
		if(type == WatchVideoButton.CASH)
		{
			SingletonBehaviour<SWRVE_EventsManager>.instance.WatchVideoSpecifed("cash");
			SingletonBehaviour<AdColonyController>.instance.CashAd();
			Advertisement.Show();
		}
		if(type == WatchVideoButton.NITRO)
		{
			SingletonBehaviour<SWRVE_EventsManager>.instance.WatchVideoSpecifed("nitro");
			SingletonBehaviour<AdColonyController>.instance.NitroPackAd();
			Advertisement.Show();
		}
		// Shield sends its event and shows the ad, but calls no AdColony method. Types that match
		// no branch send only the general event.
		if(type == WatchVideoButton.SHIELD)
		{
			SingletonBehaviour<SWRVE_EventsManager>.instance.WatchVideoSpecifed("shield");
			Advertisement.Show();
		}
		Debug.Log("WACZ");
	}
}
