using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests
{
    static WorldManager World { get { return WorldManager.instance; } }

    static float CarZ { get { return PlayerManager.instance.player.transform.position.z; } }

    // Plays until done, the car kept a ghost so that traffic passes through it, and unhurt by chests.
    static bool Drive(Func<bool> done, float seconds)
    {
        return Play.Until(() =>
        {
            if (done())
                return true;
            Parametrs car = PlayerManager.instance._parametrs;
            if (car.last_timeWidmo == 0f || Time.time - car.last_timeWidmo > 25f)
                car.TurnOnWidmo();
            PlayerManager.instance.damage = 0f;
            return false;
        }, seconds);
    }

    static ChestBehaviour[] Chests(ChestType type)
    {
        return Object.FindObjectsOfType<ChestBehaviour>().Where(c => c.type == type).ToArray();
    }

    [Fact]
    public void NormalScenarioStepsThroughItsPhasesWithTheirMobs()
    {
        Play.Level(Level.ScenarioType.Normal);
        List<int> lists = new List<int> { 2 }, iters = new List<int> { 2 };
        HashSet<string> seen = new HashSet<string>();
        Assert.True(Drive(() =>
        {
            if (lists.Last() != World.currentIndexListaList) lists.Add(World.currentIndexListaList);
            if (iters.Last() != World.currentIndexListaListIter) iters.Add(World.currentIndexListaListIter);
            foreach (string mob in new[] { "Chopper", "Truck", "DroppingTruck" })
                if (GameObject.Find(mob + "(Clone)") != null) seen.Add(mob + World.currentIndexListaList);
            return World.currentIndexListaListIter == 3;
        }, 70));
        // The first game opens with the chopper, then normal trucks, dropping trucks and cranes.
        Assert.Equal(new[] { 2, 0, 1, 3 }, lists);
        Assert.Equal(lists, iters);
        Assert.Subset(seen, new HashSet<string> { "Chopper2", "Truck0", "DroppingTruck1" });
        // The chopper's strong wind and the HUD's shake end with it.
        Assert.Equal(0f, GuiManager.instance.planeShake);
    }

    [Fact]
    public void ThiefTruckPacesTheCarThenEscapesAndTheLevelEnds()
    {
        Play.Level(Level.ScenarioType.PursuitRun);
        Assert.True(Drive(() => Object.FindObjectOfType<ThiefTruckMovement>() != null, 70));
        // The thief comes once the pursuit's timer has run out and cleared the boss phase.
        Assert.Equal(0f, MobManager.instance.PursuitTimer);
        ThiefTruckMovement thief = Object.FindObjectOfType<ThiefTruckMovement>();
        float farthest = 0f;
        bool discharged = false;
        Assert.True(Drive(() =>
        {
            farthest = Math.Max(farthest, Math.Abs(thief.transform.position.z - CarZ));
            discharged |= Object.FindObjectsOfType<ExplosionController>().Any(e => Math.Abs(e.transform.position.z - thief.transform.position.z) < 5f);
            return thief.nitroObject.activeSelf;
        }, 30));
        Assert.InRange(farthest, 0f, 30f);
        Assert.True(MobManager.instance._isGenerationFinish);
        // Weaving once level with the car, it runs into a drum of its road and discharges it.
        Assert.True(discharged);
        Assert.True(Play.Until(() => GameSettings.summary, 5));
    }

    [Fact]
    public void RoadPartsPlacePooledChestsThatGoBackWithTheirExplosion()
    {
        Play.Level(Level.ScenarioType.Normal);
        // Every crane node seen, and every place a crane chest stood.
        HashSet<Vector2> nodes = new HashSet<Vector2>(), filled = new HashSet<Vector2>();
        Action record = () =>
        {
            foreach (PartLevel_ObstacleGeneration node in Object.FindObjectsOfType<PartLevel_ObstacleGeneration>())
                if (node.type == ChestType.damage_crane) nodes.Add(new Vector2(node.transform.position.x, node.transform.position.z));
            foreach (ChestBehaviour c in Chests(ChestType.damage_crane))
                filled.Add(new Vector2(c.transform.position.x, c.transform.position.z));
        };
        int frame = 0;
        Func<Func<bool>, float, bool> drive = (done, seconds) => Drive(() => { if (frame++ % 10 == 0) record(); return done(); }, seconds);
        // A dropping-truck part stands a drum on lane 0; a crane part hangs chests over lanes 1 and 2.
        Assert.True(drive(() => World.currentIndexListaListIter == 1, 60));
        Assert.All(Chests(ChestType.drum), d => Assert.Equal(new Vector2(CarMovement.TrackToX(0), 0f), (Vector2)d.transform.position));
        Assert.True(drive(() => World.currentIndexListaListIter == 3, 20));
        ChestBehaviour chest = Chests(ChestType.damage_crane).OrderBy(c => c.transform.position.z).Last();
        Assert.Equal(6f, chest.transform.position.y);
        Assert.Contains(chest.gameObject, chest.container.chestInUse);
        // While the pool is used up, the next part's nodes stay empty; they fill once chests are free.
        List<GameObject> held = new List<GameObject>();
        for (GameObject c; (c = ChestManager.instance.GetFree(ChestType.damage_crane)) != null;)
            held.Add(c);
        Assert.Equal(ChestManager.instance.countPerType, chest.container.chestInUse.Distinct().Count());
        record();
        int placed = nodes.Count;
        Assert.True(drive(() => { record(); return nodes.Count > placed; }, 10));
        Assert.Equal(placed, filled.Count);
        held.ForEach(chest.container.Discharge);
        Assert.True(drive(() => ChestBehaviour.crane, 15));
        drive(() => false, 2f);
        Assert.Equal(0f, chest.transform.position.y);

        chest.DischargeChest();
        Assert.False(chest.gameObject.activeSelf);
        Assert.Contains(chest.gameObject, chest.container.chestsDischarged);
        ExplosionController boom = Object.FindObjectsOfType<ExplosionController>().Single(e => e.transform.position == chest.transform.position);
        drive(() => false, boom.ExplosionTime + 0.1f);
        Assert.False(boom.gameObject.activeSelf);
        // Every node got its chest before the car reached it; chests left behind went back by themselves.
        Assert.True(drive(() => World.currentIndexListaListIter == 2 && nodes.All(n => n.y < CarZ), 40));
        Assert.Equal(nodes.Count, nodes.Count(filled.Contains));
        Assert.DoesNotContain(Chests(ChestType.damage_crane), c => c.transform.position.z < CarZ - c.behindDistance - 5f);
    }

    [Fact]
    public void GameplayCameraSweepsInFollowsTheCarAndWidensOnTurbo()
    {
        Play.Level(Level.ScenarioType.Test);
        Transform cam = Camera.main.transform, car = PlayerManager.instance.player.transform;
        Transform wind = GameObject.Find("Wind").transform;
        // The start sweep comes in from the left edge, then the camera trails the car.
        Assert.True(cam.position.x <= -8f);
        Host.Run(8);
        Assert.InRange(cam.position.x - car.position.x / 1.5f, -0.3f, 0.3f);
        Assert.InRange(car.position.z - cam.position.z, 6.7f, 7.3f);
        // The boss brings the super wind; wind, sky and horizon keep ahead of the car.
        Assert.Equal(25f, wind.gameObject.particleSystem.emissionRate);
        float windAhead = wind.position.z - car.position.z;

        // The screen tint reddens with the square of the damage, and turns blue on turbo.
        Material tint = GameObject.Find("DamageScreen").renderer.material;
        Assert.Equal(0.105f / 4f, Play.Property<Color>(tint, "_TintColor").r, 3);
        PlayerManager.instance.damage = 0.8f;
        Host.Step();
        Assert.Equal((0.32f + 0.105f) / 4f, Play.Property<Color>(tint, "_TintColor").r, 3);
        PlayerManager.instance.damage = 0f;

        float fov = Camera.main.fieldOfView;
        Host.Touch("BOOST");
        Host.Run(1);
        Assert.True(Camera.main.fieldOfView > fov + 5f);
        Assert.True(Play.Property<Color>(tint, "_TintColor").b > 0.2f);
        // Back to the start's view, and the wind back to a breeze, once the boss and turbo are over.
        Host.Run(12);
        Assert.InRange(Camera.main.fieldOfView, 49f, 51f);
        Assert.Equal(5f, wind.gameObject.particleSystem.emissionRate);
        Assert.InRange(wind.position.z - car.position.z - windAhead, -0.5f, 0.5f);
        Assert.InRange(GameObject.Find("Sky").transform.position.z - car.position.z, 299f, 301f);
        Assert.InRange(GameObject.Find("Horizon").transform.position.z - car.position.z, 700f, 1050f);
    }

    [Fact]
    public void AchievementsEarnedInPlayAreQueuedOnceEachAndSavedInTheMenu()
    {
        Play.Level(Level.ScenarioType.Test);
        List<int> earned = Achievements.ListOfNewAchievementsId;
        // The chopper boss survived, a lane change after 20 s without one, a repair: twice each.
        Assert.True(Play.Until(() => earned.Contains(AchievementsList.MISISTALONE), 30));
        Host.Touch("LEFT");
        Host.Touch("RIGHT");
        for (int i = 0; i < 2; i++)
        {
            PlayerManager.instance.damage = 0.5f;
            Host.Touch("HP");
        }
        Assert.True(Play.Until(() => GamemodeManager.instance.bossActive, 10));
        Assert.True(Play.Until(() => !GamemodeManager.instance.bossActive, 20));
        Assert.Equal(new[] { AchievementsList.MISISTALONE, 10, 8 }, earned);
        // The menu saves and announces each one, and empties the queue.
        Host.Touch("PAUSE");
        string log = Play.Log(() => { Host.Touch("EXIT"); Host.Step(); });
        Assert.True(LevelsManager.IsInMainMenu);
        Assert.Empty(earned);
        foreach (int id in new[] { AchievementsList.MISISTALONE, 10, 8 })
        {
            Assert.Equal(1, PlayerPrefs.GetInt("achievement_" + id, 0));
            Assert.Contains("NEW ACHIEVEMENT " + Achievements.ListOfAchievements[id].name, log);
        }
        // Once saved, it is never queued again.
        Application.LoadLevel(1);
        Assert.True(Play.Until(() => Application.loadedLevelName == "Level", 10));
        Host.Step();
        PlayerManager.instance.damage = 0.5f;
        Host.Touch("HP");
        Assert.Empty(earned);
    }

    [Fact]
    public void GoldEscapeAndTestScenariosRunTheirPhases()
    {
        // GoldRun: normal trucks first, then the dropping road where trucks drop gold only.
        Play.Level(Level.ScenarioType.GoldRun);
        Assert.Equal(0, World.currentIndexListaList);
        Assert.True(Drive(() => Chests(ChestType.gold).Length > 0, 50));
        Assert.Equal(1, World.currentIndexListaListIter);
        Assert.Empty(Chests(ChestType.damage));

        // EscapeRun: a long pursuit by police cars, the controls inverted and the nitro gone.
        Play.Level(Level.ScenarioType.EscapeRun);
        Assert.True(Drive(() => MobManager.instance.PursuitTimer < 140f, 25));
        Assert.True(GamemodeManager.instance.bossActive);
        Assert.True(ButtonsControl.inverseControl);
        Assert.True(PlayerManager.instance.Nitro.isEmpty);
        Assert.NotNull(GameObject.Find("PoliceCar(Clone)"));

        // Test: the chopper boss, over and over.
        Play.Level(Level.ScenarioType.Test);
        foreach (bool boss in new[] { true, false, true })
            Assert.True(Play.Until(() => GamemodeManager.instance.bossActive == boss, 20));
    }

    [Fact]
    public void ThiefTruckSpeedsUpBehindTheCarAndFallsBackAheadOfIt()
    {
        Play.Level(Level.ScenarioType.Test);
        Host.Run(3);
        MobManager.instance.targetGenerationMode = GenerationMode.ThiefTruck;
        Host.Step();
        ThiefTruckMovement thief = Object.FindObjectOfType<ThiefTruckMovement>();
        Rigidbody car = PlayerManager.instance.carMovement.rigidbody;
        Func<float, float, float> chase = (ahead, speedRatio) =>
        {
            thief.rigidbody.velocity = car.velocity * speedRatio;
            thief.transform.position = new Vector3(thief.transform.position.x, thief.transform.position.y, CarZ + ahead);
            float before = thief.speedMultipler;
            thief.ActionChase();
            return thief.speedMultipler - before;
        };
        // Over 4 behind the car it speeds up to 1.3 times the car's speed; over 4 ahead it falls
        // back to 0.9 times; between the bands nothing changes.
        Assert.Equal(0.01f, chase(-10f, 1f), 4);
        Assert.Equal(-0.01f, chase(-10f, 1.5f), 4);
        Assert.Equal(-0.01f, chase(10f, 1f), 4);
        Assert.Equal(0.01f, chase(10f, 0.5f), 4);
        Assert.Equal(0f, chase(2f, 1f));
        Assert.Equal(0f, chase(-2f, 1f));
    }

    [Fact]
    public void CameraTakesThePursuitOffsetAndShakesBack()
    {
        Play.Level(Level.ScenarioType.PursuitRun);
        Drive(() => false, 20);
        Transform cam = Camera.main.transform, car = PlayerManager.instance.player.transform;
        Assert.InRange(car.position.z - cam.position.z, 7.7f, 8.3f);
        Vector3 rest = cam.position;
        GameplayCameraManager.instance.Shake(1f, 2, 0.925f);
        Assert.True(Drive(() => Math.Abs(rest.x - cam.position.x) + Math.Abs(rest.y - cam.position.y) > 0.5f, 0.1f));
        Drive(() => false, 4);
        Assert.InRange(cam.position.x - car.position.x / 1.5f, -0.1f, 0.1f);
        Assert.InRange(cam.position.y, 3.1f, 3.9f);
    }
}
