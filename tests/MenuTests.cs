/*
 * Xunit tests for the main menu and the level's windows, driven through Host and Play. They touch
 * buttons by name and run time, then check which menu camera is current, which objects are active,
 * what PlayerPrefs holds, and which analytics events were sent. Restart reloads the saved settings
 * into a new start, acting as the next session, so tests can check what carries over between
 * sessions. EndTheGame, ToLevel and Sent are the other shared steps. Each test sets up its own
 * state through Play before using them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Each property reads its singleton at every use, so after a scene load or a Restart the
    /// current instance is the one returned.
    /// </summary>
    static MainMenuControler M { get { return MainMenuControler.instance; } }

    static MainMenuCameraManager Cams { get { return MainMenuCameraManager.instance; } }

    static Notification Notes { get { return Notification.instance; } }

    static GuiManager Gui { get { return GuiManager.instance; } }

    /// <summary>The program started again on the same PlayerPrefs file: the next session.</summary>
    static void Restart()
    {
        Host.Reset();
        // Settings are loaded from the kept PlayerPrefs before Start, so start-up logic, such as
        // the daily and first-time rewards, sees the saved state.
        GameSettings.Load();
        Scenes.Register();
        Host.Start();
        Host.Step();
    }

    /// <summary>The level's end, as the thief truck's escape calls it: the menu comes back after the game.</summary>
    static void EndTheGame()
    {
        // Runs with a delay of 0 on the player's manager. The menu must be back within one
        // simulated second, and one more step lets the menu run a frame.
        PlayerManager.instance.StartCoroutine(PlayerManager.instance.FinishCareerLevel(0f));
        Assert.True(Play.Until(() => LevelsManager.IsInMainMenu, 1f));
        Host.Step();
    }

    static void ToLevel()
    {
        // Scene index 1 is the level. Loading is not immediate, so the helper waits up to 10
        // seconds for the scene name.
        Application.LoadLevel(1);
        Assert.True(Play.Until(() => Application.loadedLevelName == "Level", 10f));
    }

    static bool Sent(string line)
    {
        // Sent events are stored as "event " plus the name and any parameters in braces, as in
        // "need_more_cash.enter {action=car}".
        return SwrveSDK.Sent.Contains("event " + line);
    }

    [Fact]
    public void MenuButtonsOpenTheirMenusQuickSwitchAndBack()
    {
        Play.Menu();
        // Opens the need-more-cash menu directly. The action given becomes the event's parameter.
        M.NeedMoreCash("car");
        Assert.Same(M.NeedMoreCashCamera, Cams.CurrentMenuCamera);
        Assert.True(Sent("need_more_cash.enter {action=car}"));
        Host.Touch("BACK");
        Assert.True(Host.Touch("MYSTERY BOX"));
        // With booster packs opened on top of the mystery box, Back returns to the mystery box. It
        // sends both the booster packs' exit event and the mystery box's enter event.
        M.BoosterPacks();
        Host.Touch("BACK");
        Assert.Same(M.MysteryBoxCamera, Cams.CurrentMenuCamera);
        Assert.True(Sent("ui.booster_packs.exit") && Sent("ui.mystery_box.enter"));
        Host.Touch("BACK");
        Assert.True(Host.Touch("BOOSTER PACKS"));
        Assert.Same(M.BoosterPacksCamera, Cams.CurrentMenuCamera);
        Assert.True(MorePacks.MoreBoosterPacksOn && Sent("store.booster_packs.enter"));
        // The quick change puts the camera on the stores with no time run, and still records the
        // step, since Back returns to the booster packs.
        M.QuickChangeMenuCamera(M.Stores.id);
        Assert.Equal(M.Stores.transform.position, Cams.transform.position);
        M.Back();
        Assert.Same(M.BoosterPacksCamera, Cams.CurrentMenuCamera);
        // LoadDefaultMenu goes straight to the main menu.
        M.LoadDefaultMenu();
        Assert.Same(M.MainMenu, Cams.CurrentMenuCamera);
    }

    [Fact]
    public void BackHistoryKeepsFourStepsFillsWithZeroAndShowsOnlyTheCurrentMenu()
    {
        Play.Menu();
        // After opening menus 1 to 5 in turn, Back yields 4, 3 and 2, then 0 twice. Only the
        // latest steps are kept, and once the history is used up Back lands on menu 0 and stays
        // there.
        for (int id = 1; id <= 5; id++)
        {
            M.ChangeMenuCamera(id);
        }
        foreach (int expected in new[] { 4, 3, 2, 0, 0 })
        {
            M.Back();
            Assert.Equal(expected, Cams.current_MenuCamera_id);
            // After each Back, every child of the current menu camera is active and every child of
            // the other cameras is inactive.
            foreach (MenuCamera cam in Cams.cameras)
            {
                for (int i = 0; i < cam.transform.childCount; i++)
                {
                    Assert.Equal(cam.id == expected, cam.transform.GetChild(i).gameObject.activeSelf);
                }
            }
        }
    }

    [Fact]
    public void PushRewardsAreGrantedOnceAtStartAndWhileOpen()
    {
        Play.Fresh();
        // Set before Start, so the reward waiting at start-up is granted and announced.
        MainMenuControler.pendingCashReward = 50;
        Host.Start();
        Host.Step();
        Assert.True(Notes.CashReward.activeInHierarchy);
        // A reward set while the menu is already open is also granted within half a second,
        // bringing health to 6. NEXT then shows its notification with the amount 2.
        MainMenuControler.pendingHealthReward = 2;
        Host.Run(0.5f);
        Assert.Equal(50, GameSettings.Cash);
        Assert.Equal(6, GameSettings.health);
        Host.Touch("NEXT");
        Assert.True(Notes.HpReward.activeInHierarchy);
        Assert.Equal("2", Notes.HpReward.GetComponent<Reward>().amountText.text);
    }

    [Fact]
    public void DailyCashOnlyOnceADay()
    {
        Play.Menu();
        // The first restart pays the daily 100. A second restart on the same day pays nothing and
        // goes straight to the main menu.
        Restart();
        Assert.True(Notes.DailyBonus.activeInHierarchy);
        Assert.Equal(100, GameSettings.Cash);
        Restart();
        Assert.Same(M.MainMenu, Cams.CurrentMenuCamera);
        Assert.Equal(100, GameSettings.Cash);
        // Setting the saved day to an earlier day makes the next restart pay the daily cash again.
        PlayerPrefs.SetString("free_cash0", "2000-01-01");
        Restart();
        Assert.Equal(200, GameSettings.Cash);
    }

    [Fact]
    public void FirstTimePackageOnlyFromTheSecondSessionAndNotAfterANewInstall()
    {
        Play.Menu();
        Assert.Same(M.MainMenu, Cams.CurrentMenuCamera);
        Restart();
        // These are the values after a second session that follows a first one.
        Assert.Equal(4, GameSettings.health);
        Assert.Equal(100, GameSettings.Cash);

        Play.Fresh();
        // A fresh install with a saved session count of 5 gets the package: health 5 and cash 250,
        // announced first as a health notification and then as a cash one.
        PlayerPrefs.SetInt("Number_of_sessions", 5);
        GameSettings.Load();
        Host.Start();
        Host.Step();
        Assert.True(Notes.HpReward.activeInHierarchy);
        Assert.Equal(5, GameSettings.health);
        Assert.Equal(250, GameSettings.Cash);
        Host.Touch("NEXT");
        Assert.True(Notes.CashReward.activeInHierarchy);
        Host.Touch("NEXT");
        Assert.Same(M.MainMenu, Cams.CurrentMenuCamera);
        // Restarting again leaves cash at 250, so nothing is paid a second time that day.
        Restart();
        Assert.Equal(250, GameSettings.Cash);
    }

    [Fact]
    public void AfterAGameTheSummaryShowsOneNotificationAtATime()
    {
        Play.Level(Level.ScenarioType.Normal);
        Host.Run(2f);
        EndTheGame();
        // The video offer shows alone first. NO THANKS counts one refused video and moves on to
        // the score summary.
        Assert.True(Notes.CashRewardForVideo.activeInHierarchy);
        Assert.False(Notes.ScoreSummaryScreen.activeSelf || Notes.Records.activeSelf);
        Host.Touch("NO THANKS");
        Assert.Equal(1, GameSettings.videosAnnuled);
        Assert.True(Notes.ScoreSummaryScreen.activeInHierarchy);
        Assert.False(Notes.CashRewardForVideo.activeSelf);
        Assert.True(GameSettings.CashErnedForNewScore > 0);
        // The summary shows the earned cash formatted with F0, so it is rounded to a whole number;
        // for example, 37.6 shows as 38.
        Assert.Equal(GameSettings.CashErnedForNewScore.ToString("F0"), Play.Get<TextMesh>("Cash").text);
        Host.Touch("NEXT");
        Assert.Same(M.MainMenu, Cams.CurrentMenuCamera);
    }

    [Fact]
    public void RecordNotificationOnlyAfterMoreThanOneGame()
    {
        foreach (int games in new[] { 1, 2 })
        {
            Play.Fresh();
            // Both flags and a leaderboard score are set before Start. With one game played, the
            // video offer shows instead of the records; with two games, the records show.
            GameSettings.summary = GameSettings.isScoreRecord = true;
            GameSettings.totalGames = games;
            GameSettings.leaderBoard_score[0] = 500;
            Host.Start();
            Host.Step();
            Assert.Equal(games > 1, Notes.Records.activeInHierarchy);
            Assert.Equal(games == 1, Notes.CashRewardForVideo.activeInHierarchy);
        }
    }

    [Fact]
    public void StoreButtonsOpenOnePanelThatScrollsAndSendsItsExitOnBack()
    {
        Play.Menu();
        GameObject[] panels = { MorePacks.instance.MoreGold, MorePacks.instance.MoreHealth, MorePacks.instance.MoreSmartestDeals };
        // Lists which of the three store panels are active in the hierarchy at the moment of each
        // call.
        System.Func<GameObject[]> shown = () => panels.Where(p => p.activeInHierarchy).ToArray();
        Assert.True(Host.Touch("GOLD STORE"));
        Assert.Same(M.Stores, Cams.CurrentMenuCamera);
        Assert.True(MorePacks.ShopGoldOn);
        Assert.Equal(new[] { panels[0] }, shown());
        Assert.True(Sent("store.gold_store.enter"));
        // DOWN scrolls the gold list so its first entry is hidden, and UP brings it back.
        GameObject first = MorePacks.instance.goldList.entries[0];
        Host.Touch("DOWN");
        Assert.False(first.activeSelf);
        Host.Touch("UP");
        Assert.True(first.activeSelf);
        Host.Touch("BACK");
        Assert.False(MorePacks.ShopGoldOn);
        Assert.True(Sent("store.gold_store.exit"));
        Assert.Same(M.MainMenu, Cams.CurrentMenuCamera);
        // Back to the stores from another menu, only the panel opened last shows.
        Host.Touch("HEALTH STORE");
        M.NeedMoreCash("x");
        Host.Touch("BACK");
        Assert.Same(M.Stores, Cams.CurrentMenuCamera);
        Assert.Equal(new[] { panels[1] }, shown());
        Host.Touch("BACK");
        Host.Touch("SMARTEST DEALS");
        Assert.Equal(new[] { panels[2] }, shown());
    }

    [Fact]
    public void StarsGivenSendToStoreOrFeedbackAndHideGoesToTheMenu()
    {
        Play.Level(Level.ScenarioType.Normal);
        DebugManager.instance.debug_mode = true;
        Gui.ShowRateMe();
        Assert.True(Gui.rateMe.activeSelf);
        // The component on the RATE object is the same one submitRatings.Instance refers to.
        submitRatings rate = Play.Get<submitRatings>("RATE");
        Assert.Same(rate, submitRatings.Instance);
        // Five stars make RATE open the store page, send SubmittedFeedBack and save isRatedGame as
        // 1.
        Host.Touch("Star5");
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details", Play.Log(() => Host.Touch("RATE")));
        Assert.True(Sent("SubmittedFeedBack"));
        Assert.Equal(1, PlayerPrefs.GetInt("isRatedGame"));
        // Two stars turn the first two star textures yellow, and RATE then opens a feedback page
        // and sends the three-stars-or-less event.
        Host.Touch("Star2");
        Assert.Equal(new[] { true, true, false, false, false }, rate.starsTextures.Select(s => s.renderer.material.mainTexture == rate.yellowStarTexture));
        Assert.Contains("/feedback/", Play.Log(() => Host.Touch("RATE")));
        Assert.True(Sent("ui.gameplay.Rated3StarsOrLess"));
        // NO THANKS leaves for the main menu after a step. Back in a level, the saved rating flag
        // is still 1 when the prompt shows again.
        Host.Touch("NO THANKS");
        Host.Step();
        Assert.True(LevelsManager.IsInMainMenu);
        ToLevel();
        Gui.ShowRateMe();
        Assert.Equal(1, PlayerPrefs.GetInt("isRatedGame"));
    }

    [Fact]
    public void RatingButtonsFollowTheHealthCount()
    {
        Play.Menu();
        // The object is found while it is still active, since GameObject.Find skips inactive
        // objects and the reference is needed after it is hidden.
        GameObject packs = GameObject.Find("HEALTH PACKS");
        Assert.Null(GameObject.Find("NO HEALTH"));
        GameSettings.health = 0;
        // With health 0, refreshing the totals hides the health packs button and shows NO HEALTH.
        // A pending health reward, granted on the next step, shows the button again.
        _Menu_LeveL_EventDispatcher.instance.UpdateTotal_Score();
        Assert.False(packs.activeSelf);
        Assert.NotNull(GameObject.Find("NO HEALTH"));
        MainMenuControler.pendingHealthReward = 1;
        Host.Step();
        Assert.True(packs.activeSelf);
    }

    [Fact]
    public void PlatesOfTheCarsOnShowAreCollectedAndShownOneByOneAfterAGame()
    {
        Play.Menu();
        // The car on show collects its standard plate; shown again as a sport car, the sport one.
        MainMenu_CarControler.instance.currentCarObject.GetComponent<Parametrs>().licensePlate = LicensePlateEnum.SPORT;
        M.ChangeMenuCamera(M.Stores.id);
        M.Back();
        LicensePlateEntity[] collected = LicensePlatesManager.NewLicensePlates.ToArray();
        Assert.Equal(new[] { "STD-001", "SPT-002" }, collected.Select(p => p.name));
        ToLevel();
        EndTheGame();
        Host.Touch("NO THANKS");
        Transform summary = Notes.ScoreSummaryScreen.transform;
        // The plate on show is the last child of the summary screen. The function reads that
        // child's texture at each call.
        System.Func<Texture> shown = () => summary.GetChild(summary.childCount - 1).renderer.material.mainTexture;
        // Plates show one at a time: the first by 0.5 seconds with one still queued, the second by
        // 2.1 seconds with the queue empty. The second plate's acces is true by then.
        Host.Run(0.5f);
        Assert.Same(collected[0].texture, shown());
        Assert.Single(LicensePlatesManager.NewLicensePlates);
        Host.Run(1.6f);
        Assert.Same(collected[1].texture, shown());
        Assert.Empty(LicensePlatesManager.NewLicensePlates);
        Assert.True(LicensePlatesManager.ListOfLicensePlates[1].acces);
    }

    [Fact]
    public void ChosenPlateShowsOnTheCarInTheMenuAndTheLevel()
    {
        Play.Menu();
        LicensePlateEntity sport = LicensePlatesManager.ListOfLicensePlates[1];
        // The chosen plate's texture goes to the rear plate in the menu and, once the level loads,
        // to the front plate under PlayerCar.
        LicensePlate.ChangePlate(sport);
        Assert.Same(sport.texture, Play.Get<Renderer>("PlateRear").material.mainTexture);
        ToLevel();
        Assert.Equal("PlayerCar", GameObject.Find("PlateFront").transform.parent.name);
        Assert.Same(sport.texture, Play.Get<Renderer>("PlateFront").material.mainTexture);
    }

    [Fact]
    public void PlateDebugButtonOnlyInDebugModeFlipsOnePlate()
    {
        Play.Menu();
        Assert.Null(GameObject.Find("PLATE DEBUG"));
        // DEBUG_MODE is set only around the menu load, and the PLATE DEBUG button then exists.
        System.Environment.SetEnvironmentVariable("DEBUG_MODE", "1");
        Play.Menu();
        System.Environment.SetEnvironmentVariable("DEBUG_MODE", null);
        bool[] before = LicensePlatesManager.ListOfLicensePlates.Select(p => p.acces).ToArray();
        Host.Touch("PLATE DEBUG");
        // Single requires exactly one plate whose acces differs from the snapshot taken before the
        // touch, matched by list index. That plate's new state is saved as 1 or 0 under "plate_"
        // plus its name.
        LicensePlateEntity flipped = LicensePlatesManager.ListOfLicensePlates.Single(p => p.acces != before[LicensePlatesManager.ListOfLicensePlates.IndexOf(p)]);
        Assert.Equal(flipped.acces ? 1 : 0, PlayerPrefs.GetInt("plate_" + flipped.name));
    }

    [Fact]
    public void MusicSwitchIsRememberedAndTheMusicFollowsIt()
    {
        Play.Menu();
        AudioSource music = Play.Get<AudioSource>("Music");
        Assert.True(music.enabled && GameObject.Find("On") != null);
        // MUSIC turns the music off at once: the flag is cleared, the source is disabled and
        // muted, Off replaces On, and an event is sent. The setting holds in the level and after a
        // restart.
        Host.Touch("MUSIC");
        Assert.False(MusicONOFF.music || music.enabled);
        Assert.True(music.mute && GameObject.Find("Off") != null);
        Assert.Null(GameObject.Find("On"));
        Assert.True(Sent("settings.music.off"));
        ToLevel();
        Assert.False(Play.Get<AudioSource>("Music").enabled);
        Restart();
        Assert.False(MusicONOFF.music || Play.Get<AudioSource>("Music").enabled);
        Host.Touch("NEXT");
        Assert.NotNull(GameObject.Find("Off"));
    }

    [Fact]
    public void NextTipGoesRoundTheTips()
    {
        Play.Menu();
        // Each press shows the next tip and sends its screen as the event value. Three presses
        // from the start come back to Tip1, so the tips form a cycle of three.
        Host.Touch("NEXT TIP");
        Assert.NotNull(GameObject.Find("Tip2"));
        Assert.Null(GameObject.Find("Tip1"));
        Assert.True(Sent("ui.tips.next {value=screen_2}"));
        Host.Touch("NEXT TIP");
        Host.Touch("NEXT TIP");
        Assert.NotNull(GameObject.Find("Tip1"));
    }

    [Fact]
    public void PauseStopsTheCarContinueDrivesOnAndLeavingKeepsWhatPlayChanged()
    {
        Play.Level(Level.ScenarioType.Normal);
        Host.Run(3f);
        PlayerManager.instance.damage = 0.5f;
        Host.Touch("HP");
        // The pack count after one use, checked again after leaving the level and after quitting.
        int packs = GameSettings.health;
        Transform car = PlayerManager.instance.player.transform;
        Host.Touch("PAUSE");
        Assert.True(Gui.pauseMenu.activeSelf && Gui.OnHideHudObject.activeSelf);
        Assert.False(Gui.hud.activeSelf);
        Assert.Equal("Exit", Play.Get<TextMesh>("EXIT").text);
        float z = car.position.z;
        // With the pause menu open, the car's z stays the same over 5 seconds. After CONTINUE the
        // car moves more than 10 in one second.
        Host.Run(5f);
        Assert.Equal(z, car.position.z);
        Host.Touch("CONTINUE");
        Assert.False(Gui.pauseMenu.activeSelf || Gui.OnHideHudObject.activeSelf);
        Assert.True(Gui.hud.activeSelf);
        Host.Run(1f);
        Assert.True(car.position.z > z + 10f);
        Host.Touch("PAUSE");
        Host.Touch("EXIT");
        Host.Step();
        Assert.True(LevelsManager.IsInMainMenu);
        // Leaving through EXIT keeps the used pack gone, so a restart loads the lowered count.
        Restart();
        Assert.Equal(packs, GameSettings.health);
        // Quitting in a level keeps them too.
        ToLevel();
        PlayerManager.instance.damage = 0.5f;
        Host.Touch("HP");
        // Quitting from inside the level also saves the count, which is read back straight from
        // PlayerPrefs.
        Application.Quit();
        Host.Step();
        Assert.Equal(packs - 1, PlayerPrefs.GetInt("HJKLOKJHMK", 0));
    }

    [Fact]
    public void HealthPackWindowToStoreAndBackToTheGame()
    {
        Play.Level(Level.ScenarioType.Normal);
        GameSettings.health = 0;
        // With no packs, HP opens the health pack window and MORE HEALTH replaces it with the
        // store. Each BACK steps back one window until the HUD returns and time runs again.
        Host.Touch("HP");
        Host.Touch("MORE HEALTH");
        Assert.True(Gui.moreHealth.activeSelf);
        Assert.False(Gui.healtPackUp.activeSelf);
        Host.Touch("BACK");
        Assert.True(Gui.healtPackUp.activeSelf);
        Assert.False(Gui.moreHealth.activeSelf || Gui.hud.activeSelf);
        Host.Touch("BACK");
        Assert.False(Gui.healtPackUp.activeSelf);
        Assert.True(Gui.hud.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FuelOutFirstTimeAndTimedAndShieldOut()
    {
        Play.Level(Level.ScenarioType.Normal);
        // The first fuel-out window pauses the game and saves gas as 1 and firstTimeGass as 0.
        // Since the read defaults to 1, the 0 shows the value was written.
        Gui.GasOutFirstTime();
        Assert.True(Gui.firstTimeGas.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("gas"));
        Assert.Equal(0, PlayerPrefs.GetInt("firstTimeGass", 1));
        Host.Touch("BACK");
        Assert.False(Gui.firstTimeGas.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        PlayerPrefs.SetInt("gas", 0);
        // A 2-second refill: at 1.1 seconds the timer shows 0:01 and gas is still 0; by 2.1
        // seconds gas is saved as 1.
        Gui.GasOut(2);
        Assert.True(Gui.GasFill.gameObject.activeSelf);
        Host.Run(1.1f);
        Assert.Equal("0:01", Gui.GasFill.timeCount.text.text);
        Assert.Equal(0, PlayerPrefs.GetInt("gas"));
        Host.Run(1f);
        Assert.Equal(1, PlayerPrefs.GetInt("gas"));
        Host.Touch("BACK");

        // The shield window replaces the fuel window and pauses the game; BACK resumes it.
        Gui.ShieldOut();
        Assert.True(Gui.shield.activeSelf);
        Assert.False(Gui.GasFill.gameObject.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Host.Touch("BACK");
        Assert.False(Gui.shield.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void BackButtonRouteOrder()
    {
        Play.Menu();
        M.NeedMoreCash("car");
        // In the menu, BACK with backToGame set still lands on the main menu.
        Play.Get<BackButton>("BACK").backToGame = true;
        Host.Touch("BACK");
        Assert.Same(M.MainMenu, Cams.CurrentMenuCamera);

        Play.Level(Level.ScenarioType.Normal);
        Gui.EndGameMenu();
        Host.Touch("MORE HEALTH");
        // backToGameIfAlive returns to the HUD while the car lives. Once full damage has killed
        // the car, the same route leads to the save-me window.
        Play.Get<BackButton>("BACK").backToGameIfAlive = true;
        Host.Touch("BACK");
        Assert.True(Gui.hud.activeSelf);
        PlayerManager.instance.damage = 1f;
        Host.Step();
        Host.Touch("MORE HEALTH");
        Host.Touch("BACK");
        Assert.True(Gui.saveMe.activeSelf);

        PlayerManager.instance.Respawn();
        Host.Touch("PAUSE");
        BackButton exit = Play.Get<BackButton>("EXIT");
        // EXIT with both flags set returns to the game. With backToGame cleared and
        // backToGameIfAlive still set, it leaves for the main menu.
        exit.backToGame = exit.backToGameIfAlive = true;
        Host.Touch("EXIT");
        Host.Step();
        Assert.True(Gui.hud.activeSelf);
        Host.Touch("PAUSE");
        exit.backToGame = false;
        Host.Touch("EXIT");
        Host.Step();
        Assert.True(LevelsManager.IsInMainMenu);
    }
}
