/*
 * Drives the main menu: it switches menu cameras through MainMenuCameraManager, keeps a four-deep
 * history of camera ids for Back, and reports each screen's exit and enter to SWRVE_EventsManager
 * using the camera's SWRVE_EventName. On Start it begins game-service authentication three frames
 * later and processes newly earned achievements. It then queues either the post-game summary
 * notifications or the start-screen rewards, and shows the Notification queue. Pending cash and
 * health rewards sit in static fields that any code can set; they are paid on start and polled
 * every frame in Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class MainMenuControler : MonoBehaviour
{
	/// <summary>
	/// Paid out and reset to 0 by CheckPushNotificationReward, so a value set here is granted once.
	/// </summary>
	static public int pendingHealthReward = 0;
	public GameObject specialOfferNotify;
	public MenuCamera CameraNotification;
	public MenuCamera NeedMoreCashCamera;
	public MenuCamera MainMenu;
	public MenuCamera MysteryBoxCamera;
	public MenuCamera BoosterPacksCamera;
	public MenuCamera Stores;
	
	private static MainMenuControler _instance;
	/// <summary>
	/// Set in Awake, so it is null until this component has awoken; a later Awake on another
	/// instance replaces it.
	/// </summary>
	public static MainMenuControler instance {get{return _instance;}}
	
	/// <summary>
	/// History chain, newest last: backBackBack, backBack, back, then currentMenuIndex. SetBack
	/// pushes into it and Back pops from it.
	/// </summary>
	private int backBackBackMenuIndex;
	private int backBackMenuIndex;
	private int backMenuIndex;
	public int currentMenuIndex;
	public static int pendingCashReward = 0;
	/// <summary>
	/// Interval in games for the "more games" notification in ShowSummaryScreen.
	/// </summary>
	private int spawnMoreGames=10;
	
	public static bool promotion = false;
	
	
	/// <summary>
	/// The exit event for the current camera is sent before switching, even when its
	/// SWRVE_EventName is empty, while the enter event is only sent for a non-empty name.
	/// </summary>
	public void ChangeMenuCamera(int _cameraIndex, bool back = false)
	{
		
		// SWRVE uiEvents
		SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName + ".exit");
		// Pass back = true only when restoring a history entry yourself; otherwise the target is
		// pushed onto the history.
		if(!back)
		{
			SetBack(_cameraIndex);
		}
		SingletonBehaviour<MainMenuCameraManager>.instance.Set_Current_MenuCamera_Id(_cameraIndex);
		
		// SWRVE shop enter
		if(!String.IsNullOrEmpty(SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName))
		{
			SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName + ".enter");
		}
	}
	
	public void NeedMoreCash(string action)
	{
		// The action string goes out as the payload of the need_more_cash.enter event before the
		// camera changes.
		SingletonBehaviour<SWRVE_EventsManager>.instance.UiEventWithPayload(PayloadsAssembler.SimplePayload("action", action), "need_more_cash.enter");
		instance.ChangeMenuCamera(NeedMoreCashCamera.id,false);
	}
	
	public void MysteryBox()
	{
		instance.ChangeMenuCamera(MysteryBoxCamera.id,false);
	}
	
	public void BoosterPacks()
	{
		instance.ChangeMenuCamera(BoosterPacksCamera.id,false);
	}
	
	
	/// <summary>
	/// Shifts the history by one and drops the oldest id. Example: history 1,2,3 with current 4,
	/// then SetBack(5) gives history 2,3,4 and current 5.
	/// </summary>
	public void SetBack(int _cameraIndex)
	{
		 backBackBackMenuIndex = backBackMenuIndex;
		 backBackMenuIndex = backMenuIndex ;
		 backMenuIndex = currentMenuIndex ;
		 currentMenuIndex = _cameraIndex;
	}
	
	
	/// <summary>
	/// The manager's quickMenuCamera runs first, then the normal switch, so the history and events
	/// update as for any other change.
	/// </summary>
	public void QuickChangeMenuCamera(int _cameraIndex)
	{
		SingletonBehaviour<MainMenuCameraManager>.instance.quickMenuCamera(_cameraIndex);
		ChangeMenuCamera(_cameraIndex, false);
	}
	
	public void Back()
	{
		// SWRVE shop exit
		if(!String.IsNullOrEmpty(SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName))
		{
			SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName + ".exit");
		}
		
		
		// Pops one step: with history A,B,C (oldest first) and current D, Back leaves C current and
		// history 0,A,B. The vacated oldest slot is filled with 0, so repeated Back calls end on menu 0.
		currentMenuIndex = backMenuIndex; 
		backMenuIndex= backBackMenuIndex; 
		backBackMenuIndex = backBackBackMenuIndex; 
		backBackBackMenuIndex = 0;
		
		
		// Sets the camera directly rather than through ChangeMenuCamera, so the popped id is not
		// pushed back and no second exit event is sent.
		SingletonBehaviour<MainMenuCameraManager>.instance.Set_Current_MenuCamera_Id(currentMenuIndex);
		
		
		// SWRVE shop enter
		SingletonBehaviour<SWRVE_EventsManager>.instance.UiEvent(SingletonBehaviour<MainMenuCameraManager>.instance.CurrentMenuCamera.SWRVE_EventName+ ".enter");
		
		
	}
	
	/// <summary>
	/// Shows the special offer marker after a scene load only when the static promotion flag is set
	/// and the object reference is assigned.
	/// </summary>
	void OnLevelWasLoaded()
	{
		if (promotion)
		{
			
			if(specialOfferNotify)
			{
				specialOfferNotify.SetActive(true);
			}
		}
	}
	
	
	
	public void LoadDefaultMenu()
	{
	    QuickChangeMenuCamera(0);
	}
	
	public void LoadNotificationCamera()
	{
		SingletonBehaviour<MainMenuCameraManager>.instance.quickMenuCamera(this.CameraNotification.id);
		ChangeMenuCamera(this.CameraNotification.id, false);
	}
	
	
	void Awake()
	{
		_instance = this;
	}
	
	/// <summary>
	/// Saves each newly earned achievement and unlocks it on Play Games only if the player is
	/// signed in. The id list is then cleared so the same ids are not processed on a later call.
	/// </summary>
	public void checkAchievements()
	{
		bool newAchievements = false;
		foreach(int i in Achievements.ListOfNewAchievementsId)
		{
			Achievements.ListOfAchievements[i].save();
			Debug.Log("************************************NEW ACHIEVEMENT " + Achievements.ListOfAchievements[i].name);
			if(PlayGameServices.isSignedIn()){
			    Debug.Log("Logged=  " + PlayGameServices.isSignedIn());
				PlayGameServices.unlockAchievement(Achievements.ListOfAchievements[i].GoogleHash,false);
        	}
			newAchievements = true;
		}
		Achievements.ListOfNewAchievementsId.Clear();
		
	}
	
	/// <summary>
	/// Waits three end-of-frame yields before asking GameServiceMgr to authenticate.
	/// </summary>
	IEnumerator GSMWait() 
  	{
	    for(int i=0;i<3;i++)
		{
	      yield return new WaitForEndOfFrame();  
	    }
	    SingletonBehaviour<GameServiceMgr>.instance.AuthenticateOnStart();
  	}
	
	void Start()	
	{
		StartCoroutine(GSMWait());
		// GameSettings.summary chooses the post-game summary path over the start-screen reward
		// path.
		checkAchievements();

		if (GameSettings.summary)
		{
			ShowSummaryScreen();
		}
		else
		{
			ShowStartScreen();
		}				
	}
	
	private void ShowSummaryScreen()
	{
		// SWRVE UpdateNewLicensePlates
		if(SingletonBehaviour<LicensePlatesManager>.instance.WaitForMainMenu)
		{
			SingletonBehaviour<LicensePlatesManager>.instance.OnNewLicensePlatesAfterGameplay();
		}
		// The records notification needs more than one game played, a score or speed record, and a
		// top leaderboard score above 1.
		if (GameSettings.totalGames > 1)
		{
			if ((GameSettings.isScoreRecord)||(GameSettings.isSpeedRecord))
			{
				if (GameSettings.leaderBoard_score[0] > 1)
				{
				SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.Records);
				}
			}
		}
		
		SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.CashRewardForVideo);
		
		bool bshowedSpecial = false;
			
		// Everything in this block runs only when totalGames exceeds 2,000,000. When adverts are
		// on, a fullscreen request is sent with 10% chance and suppresses the other offers below.
		if (GameSettings.totalGames > 2000000)
		{
			// show fullscreen video if required
			if (GameSettings.ShowAdverts)
			{	
				if (UnityEngine.Random.value < 0.1f)
				{
					Upsight.sendContentRequest("fullscreen_start",true, true, null);
					bshowedSpecial = true;
				}

			}
			
			// only 1 special offer should be showed at a time.
			if (!bshowedSpecial)
			{
				bool fbshowed = false;
				// The Facebook prompt has a 25% chance after more than 5 games, and only if a fan
				// page is not liked. With a stored count of 0 it always shows. With a count of 1
				// to 3 it shows with 33% chance, and from 4 on it never shows.
				if (GameSettings.totalGames >5 && UnityEngine.Random.value < 0.25f)
				{
					// show like if required
					if ((GameSettings.ak_fanpage_liked == 0) || (GameSettings.fo_fanpage_liked == 0))
					{
						if (PlayerPrefs.GetInt("fbshowed", 0) == 0)
						{
							SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.CashRewardForFacebook);
							fbshowed = true;
						}
						else
						if (PlayerPrefs.GetInt("fbshowed", 0) < 4)
						{
							if (UnityEngine.Random.value < 0.33f)
							{
								SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.CashRewardForFacebook);
								fbshowed = true;
							}
						}
					}
				}
				
				if (fbshowed)
				{
					PlayerPrefs.SetInt("fbshowed", PlayerPrefs.GetInt("fbshowed", 0) + 1);
				}
				else
				// show more games if required
				if (GameSettings.totalGames > 40 && GameSettings.number_of_games_played_from_startup - (spawnMoreGames*GameSettings.moreGamesShowed) == spawnMoreGames)
				{
						SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.MoreGames);
						GameSettings.moreGamesShowed++;
				}
				else
				if (GameSettings.totalGames > 2)
				{
					if ((GameSettings.watchedVideoForEarnCash < 4) && (GameSettings.videosAnnuled<4))
					{
						if ((GameSettings.watchedVideoForEarnCash < 4))
						{
							if (UnityEngine.Random.value < 0.5f)
							{
								SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.CashRewardForVideo);
								GameSettings.watchedVideoForEarnCash++;
							}
						}
					}
				}
			}
		}
			
		
		

		// show score summary always
		SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.ScoreSummaryScreen);
		
		SingletonBehaviour<Notification>.instance.ShowNotifications();		
	}
	
	/// <summary>
	/// The reward is granted through RewardPlayer at enqueue time, not when the notification is
	/// displayed; CashReward and DailyCashReward follow the same pattern.
	/// </summary>
	private void HpReward(int amount)
	{
		SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.HpReward);
		SingletonBehaviour<Notification>.instance.HpReward.GetComponent<Reward>().amount = amount;
		SingletonBehaviour<Notification>.instance.HpReward.GetComponent<Reward>().RewardPlayer();
	}

	private void CashReward(int amount)
	{
		SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.CashReward);
		SingletonBehaviour<Notification>.instance.CashReward.GetComponent<Reward>().amount = amount;
		SingletonBehaviour<Notification>.instance.CashReward.GetComponent<Reward>().RewardPlayer();
	}
	
	private void DailyCashReward(int amount)
	{
		SingletonBehaviour<Notification>.instance.Enqueue(SingletonBehaviour<Notification>.instance.DailyBonus);
		SingletonBehaviour<Notification>.instance.DailyBonus.GetComponent<Reward>().amount = amount;
		SingletonBehaviour<Notification>.instance.DailyBonus.GetComponent<Reward>().RewardPlayer();
	}
	
	/// <summary>
	/// Returns true if either pending reward was paid and resets the paid fields to 0. It only
	/// shows notifications when something was queued, so the per-frame call in Update stays quiet
	/// otherwise.
	/// </summary>
	private bool CheckPushNotificationReward()
	{
		bool reward = false;
		if (pendingCashReward > 0)
		{
			CashReward(pendingCashReward);
			pendingCashReward = 0;
			reward = true;
		}
		
		if (pendingHealthReward > 0)
		{
			HpReward(pendingHealthReward);
			pendingHealthReward = 0;
			reward = true;
		}
		
		if (reward)
		{
			SingletonBehaviour<Notification>.instance.ShowNotifications();     
		}
		
		return reward;
	}
	
	/// <summary>
	/// Pending push rewards take priority. Otherwise, from the second session on, the player
	/// receives the first-time package of 1 HP and 250 cash, or else 100 daily cash if available.
	/// Both events are consumed whenever any of these is granted; on the first session only the
	/// package event is consumed and nothing is granted.
	/// </summary>
	private void ShowStartScreen()
	{
		
			SingleEvent eventHpPackage = new SingleEvent("rwrdfinl", "7");
			SingleEventPerDay dailyReward = new SingleEventPerDay("free_cash0");
			
			if (CheckPushNotificationReward())
			{
				eventHpPackage.Consume();
				dailyReward.Consume();
			}
			else
			if (GameSettings.Number_of_sessions > 1)
			{
				if(eventHpPackage.firstTime)
				{			
					HpReward(1);
	  				CashReward(250);
					eventHpPackage.Consume();
					dailyReward.Consume();
				}
				else
				if (dailyReward.Available)
				{
					DailyCashReward(100);
					eventHpPackage.Consume();
					dailyReward.Consume();
				}
				
			}
			else
			{
				eventHpPackage.Consume();
			}
			
			// Called on every start-screen visit, even though CheckPushNotificationReward may
			// already have shown the queue.
			SingletonBehaviour<Notification>.instance.ShowNotifications();
		
	}
	/// <summary>
	/// Polls every frame, so rewards set in the static fields while the menu is open are paid right
	/// away.
	/// </summary>
	void Update(){
		CheckPushNotificationReward();
	}
}
