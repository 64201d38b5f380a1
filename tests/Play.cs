using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as example/ does, each time as a new install on a fresh PlayerPrefs file:
/// the engine, the game's static state and the stand-ins' records are put back first.
/// </summary>
public static class Play
{
    static Play()
    {
        // The game's statics load once a process, as at a start of the program: on a file of their own.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        Host.Reset();
        RuntimeHelpers.RunClassConstructor(typeof(GameSettings).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Achievements).TypeHandle);
    }

    public static void Fresh()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        Host.Reset();
        // One process stands for many starts of the program: what a new process would hold.
        Forget(typeof(ShopController), "objectCreated", false);
        foreach (EventInfo e in typeof(GoogleIABManager).GetEvents())
            Forget(typeof(GoogleIABManager), e.Name, null);
        AdColony.SetVideoAvailableForTest(true);
        SwrveSDK.Sent.Clear();
        MATBinding.Sent.Clear();
        GameSettings.Load();
        Achievements.Load();
        LicensePlatesManager.NewLicensePlates.Clear();
        LicensePlatesManager.currentPlate = null;
        MainMenuControler.pendingCashReward = MainMenuControler.pendingHealthReward = 0;
        MorePacks.ShopGoldOn = MorePacks.ShopHealthOn = MorePacks.MoreBoosterPacksOn = MorePacks.MoreSmartestDealsOn = false;
        LevelsManager.currentLevel.scenario = global::Level.ScenarioType.Normal;
        Scenes.Register();
    }

    /// <summary>The menu scene, started as the example starts it.</summary>
    public static void Menu()
    {
        Fresh();
        Host.Start();
        Host.Step();
    }

    /// <summary>The level of a scenario, loaded from the menu through the loading scene.</summary>
    public static void Level(global::Level.ScenarioType scenario)
    {
        Menu();
        LevelsManager.currentLevel.scenario = scenario;
        Application.LoadLevel(1);
        for (int i = 0; i < 600 && Application.loadedLevelName != "Level"; i++)
            Host.Step();
        Assert.Equal("Level", Application.loadedLevelName);
        Host.Step();
    }

    /// <summary>Runs frames until the condition holds, at most the given seconds; returns it.</summary>
    public static bool Until(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !condition(); i++)
            Host.Step();
        return condition();
    }

    public static T Get<T>(string objectName) where T : Component
    {
        return GameObject.Find(objectName).GetComponent<T>();
    }

    /// <summary>A value the game set on a material, which the stand-in holds and does not draw.</summary>
    public static T Property<T>(Material material, string name)
    {
        return (T)((IDictionary)typeof(Material).GetField("props", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(material))[name];
    }

    /// <summary>What the program prints while the action runs.</summary>
    public static string Log(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    static void Forget(Type type, string field, object value)
    {
        type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
    }
}
