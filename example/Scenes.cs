using System;
using UnityEngine;

/// <summary>
/// The build list: 0 the main menu, 1 the loading screen, 2 the level.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.AddScene(LevelsManager.MainMenuName, MenuScene.Build);
        Host.AddScene("Loading", Loading);
        Host.AddScene("Level", LevelScene.Build);
    }

    static void Loading()
    {
        GameObject loading = Make.Obj("Loading");
        loading.AddComponent<LoadLevelAsynchronic>();
        loading.AddComponent<RandomCheck>();
        Make.Text("LoadingText", loading, "LOADING...").gameObject.AddComponent<Pulse>();
    }

    /// <summary>
    /// The services each scene holds. Those kept across scenes remove their later copies, so each
    /// sits on its own object.
    /// </summary>
    public static void Services()
    {
        // The inspector's debug switch: on when DEBUG_MODE=1.
        Make.Add<DebugManager>("DebugManager").debug_mode = Environment.GetEnvironmentVariable("DEBUG_MODE") == "1";
        Make.Add<GlobalProperties>("GlobalProperties");
        Make.Add<SWRVE_EventsManager>("SWRVE_EventsManager");
        Make.Add<SWRVE_Currencies>("SWRVE_Currencies");
        Make.Add<AdColonyController>("AdColonyController");
        Make.Add<ShopController>("ShopController");
        Make.Add<_Menu_LeveL_EventDispatcher>("EventDispatcher");
    }

    /// <summary>
    /// The music of a scene: on while the switch is on and the scene is the one it belongs to.
    /// </summary>
    public static void Music(bool level)
    {
        GameObject music = Make.Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicInLevel>().level = level;
    }
}
