/*
 * Switches the game's modal windows: in Awake the GameObject fields gathered by reflection that
 * carry the "window" tag, plus the gas fill panel, go into one list, and HideAll_AndShow activates
 * at most one of them while setting the HUD, the tutorial and OnHideHudObject. Entry points for
 * game events pause time through FastPause and then open their window, and ContinueGameplay undoes
 * both. previousWindow and back_action are shared state that back buttons read through
 * SetupBackButton to learn where Back should return. Update jitters the HUD sideways each frame by
 * the sum of three shake amounts.
 */
using System;
using System.Collections.Generic;
using Ads;
using Stuff;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;

public class GuiManager : SingletonBehaviour<GuiManager>
{
    public enum HudBehavior
    {
        SHOW_HUD,
        HIDE_HUD
    }

    public enum MenuBehavior
    {
        BACK,
        OTHER_MENU
    }
    
    [HideInInspector]
    public GameObject previousWindow;
    public GameObject OnHideHudObject;

    //kompanent do wyłączania hudu
    /*windows*/
    public GameObject pauseMenu;
    public GameObject saveMe;
    public GameObject rateMe;
    public GameObject hud;
    public GameObject earnVideoFailure;
    public GameObject moreGold;
    public GameObject moreHealth;
    public GameObject nitro;
    public GameObject shield;
    public GameObject needMoreGold;
    public GameObject firstTimeGas;
    public GameObject healtPackUp;
    public GameObject onHealthEarnedWindow;

    /*encje potrzebujace aktualizacji*/
    public TextMesh M_OutOfHP_D__tittle_text_mesh, M_CarIsSmashed_D__tittle_text_mesh;
    public FillTankMenu GasFill;
    public Tutorial tutorial;
    public TimeCount licznikRepairMe;
    public bool back_action;
    public GameObject currentPanel;
    /// <summary>
    /// Filled once in Awake; HideAll_AndShow walks it and deactivates every entry except the one
    /// being shown.
    /// </summary>
    private readonly List<GameObject> AllWindows = new List<GameObject>();
    public float planeShake;
    public float damageShake;
    public float speedShake;


    void Awake()
    {
        // Null fields and untagged objects are skipped; GasFill is held as a component rather than
        // a GameObject, so its object is added by hand.
        var fieldValues = Stuff.ReflectionUtilities.CollectAllFields<GameObject, GuiManager>(this);
        foreach (var obj in fieldValues)
            if (obj) if (obj.tag == "window") AllWindows.Add(obj);

        AllWindows.Add(GasFill.gameObject);
    }

    void Start()
    {
        HideAll_AndShow(null, HudBehavior.SHOW_HUD, null);
        tutorial.gameObject.SetActive(true);
        tutorial.InitTutorial();
    }

    private void OnEnable()
    {
        // Re-enabling resets to the HUD-only view and restarts the tutorial; on first activation
        // Unity calls OnEnable before Start, so this setup runs twice then.
        Start();
    }

    /// <summary>
    /// A null target resumes play instead of opening a window.
    /// </summary>
    public void Back(GameObject backMenu)
    {
        if (!backMenu)
        {
            instance.ContinueGameplay();
        }
        else
        {
            HideAll_AndShow(backMenu, HudBehavior.HIDE_HUD, null, MenuBehavior.BACK);
            // HideAll_AndShow sets back_action while it switches windows, so windows enabled
            // inside that call can see it set; it is cleared once the switch is done.
            back_action = false;
        }
    }

    public void SetupBackButton(BackButton button)
    {
        // Only outside a Back switch is the button pointed at previousWindow, so a window reached
        // through Back keeps the target it already has.
        if (!back_action) button.backMenu = instance.previousWindow;
    }

    public void PauseMenu()
    {
        FastPause();
        OpenWindow(pauseMenu);
    }

    public void FilureWindow()
    {
        Debug.Log("Failure Window");
        // Passing currentPanel as the previous window makes Back from the failure window return to
        // the panel open before it.
        OpenWindow(earnVideoFailure, currentPanel);
    }

    public void OpenWindow(GameObject exclude, GameObject _previousWindow = null)
    {
        HideAll_AndShow(exclude, HudBehavior.HIDE_HUD, _previousWindow);
    }

    /// <summary>
    /// Example: OpenWindow(earnVideoFailure, saveMe) sets currentPanel to earnVideoFailure and
    /// previousWindow to saveMe, shows earnVideoFailure and hides the rest. With no previous window
    /// given, previousWindow becomes exclude itself, and a null exclude hides every window.
    /// </summary>
    private void HideAll_AndShow(GameObject exclude, HudBehavior hudBehavior, GameObject _previousWindow = null,
        MenuBehavior button_type = MenuBehavior.OTHER_MENU)
    {
        currentPanel = exclude;
        back_action = button_type == MenuBehavior.BACK;
        if (hudBehavior == HudBehavior.HIDE_HUD) tutorial.ShowHide(false);
        HudManager.instance.HudSetActive(hudBehavior == HudBehavior.SHOW_HUD);
        if (_previousWindow) previousWindow = _previousWindow;
        else
            previousWindow = exclude;
        foreach (var window in AllWindows)
        {
            if (exclude && window == exclude)
            {                
                exclude.SetActive(true);
            }
            else
            {               
                window.SetActive(false);
            }
        }
        OnHideHudObject.SetActive(hudBehavior == HudBehavior.HIDE_HUD);
    }

    public void EndGameMenu()
    {
        Debug.Log("Game Over");
        MobManager.instance.RemoveAllMobs();

        // The timer length depends on whether health ran out or the car was smashed; both titles
        // are set either way.
        licznikRepairMe.timeToEnd =
            GameSettings.health <= 0
                ? ResourcesManager.M_OutOfHP_D__time_counter
                : ResourcesManager.M_CarIsSmashed_D__time_counter;
        licznikRepairMe.run = true;
        M_OutOfHP_D__tittle_text_mesh.text = ResourcesManager.M_OutOfHP_D__tittle;
        M_CarIsSmashed_D__tittle_text_mesh.text = ResourcesManager.M_CarIsSmashed_D__tittle;

        OpenWindow(saveMe);
        Chartboost.showInterstitial(CBLocation.Default);
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public void EndGameMenuAtCareer()
    {
        Debug.LogError("End Game Menu At Career");
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public void SuccessfulLevelMenuAtCareer()
    {
        Debug.LogError("Successful Level Menu At Career");
    }

    public void ContinueGameplay()
    {
        FastUnPause();
        HideAll_AndShow(null, HudBehavior.SHOW_HUD);
    }

    public static void FastPause()
    {
        // With timeScale 0, Time.deltaTime is 0, so damageShake stops decaying while paused.
        Time.timeScale =

            0;
        GameplayCameraManager.instance.pause = true;
    }

    public static void FastUnPause()
    {
        Time.timeScale = 1;
        GameplayCameraManager.instance.pause = false;
    }

    public void GasOutFirstTime()
    {
        FastPause();
        GasFill.timeCount.run = false;
        GasFill.timeCount.finished = false;
        // The timer is stopped but preset to 1200 seconds while the first free gas is granted.
        GasFill.timeCount.timeToEnd = 1200f;
        OpenWindow(firstTimeGas);
        GameSettings.SetOneFreeGas();
        PlayerPrefs.SetInt("firstTimeGass", 0);
    }

    public void GasOut(int time_to_get_one_free)
    {
        FastPause();
        GasFill.timeCount.run = true;
        GasFill.timeCount.finished = false;
        GasFill.timeCount.timeToEnd = time_to_get_one_free;
        OpenWindow(GasFill.gameObject);
    }

    public void ShowRateMe()
    {
        // && binds tighter than ||, so debug mode alone passes; otherwise it needs over 2 sessions
        // and totalGames over 9 and a multiple of 10, e.g. 10 or 20. The memory check (in MB)
        // applies in both cases.
        if (DebugManager.instance.debug_mode ||
            GameSettings.Number_of_sessions > 2 && GameSettings.totalGames > 9 && GameSettings.totalGames % 10 == 0)
            if (SystemInfo.systemMemorySize > 980)
            {
                FastPause();
                OpenWindow(rateMe);
                SWRVE_EventsManager.instance.UiEvent("RateSystem");
                return;
            }
        // Reached when the prompt is not shown.
        Application.LoadLevel(LevelsManager.MainMenuName);
    }

    public void NitroOut()
    {
        FastPause();
        OpenWindow(nitro);
    }

    public void OnDisable()
    {
        // Restores time so disabling the manager does not leave the game frozen.
        FastUnPause();
    }

    public void ShieldOut()
    {
        FastPause();
        OpenWindow(shield);
    }

    void Update()
    {
        // At 60 fps t is about 0.033, so a shake of 1 falls to about 0.967 in one frame.
        damageShake = Mathf.Lerp(damageShake, 0, Time.deltaTime * 2);
        // The offset is random within plus or minus half the summed shake, e.g. a sum of 2 gives
        // from -1 to 1.
        hud.transform.localPosition = Vector3.right * (Random.value - .5f) * (planeShake + damageShake + speedShake);
    }
}
