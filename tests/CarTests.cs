/*
 * Xunit tests that drive the car in a loaded level through the Play and Host helpers. They press
 * on-screen buttons or swipe, run simulated seconds, then check the lane, turbo, damage, the
 * windows that pause the game, and the saved settings. Each test starts its own level or fresh
 * state with Play. The tests share nothing but the singletons read through the helper properties.
 * Lane and Place convert between a lane index and world x, so mobs cloned from MobManager's lists
 * can be set on a chosen lane in front of the car.
 */
using UnityEngine;
using Xunit;

public class CarTests
{
    /// <summary>
    /// The getter reads the singleton at each use, so it returns the instance of the level loaded
    /// by the current test rather than one kept from an earlier test.
    /// </summary>
    static PlayerManager P { get { return PlayerManager.instance; } }

    static CarMovement Car { get { return P.carMovement; } }

    static GuiManager Gui { get { return GuiManager.instance; } }

    /// <summary>The lane the car is nearest to.</summary>
    static int Lane()
    {
        // Inverts the lane spacing: this reading puts lanes 2.5 apart with lane 0 at x = -3.75.
        // For example, x = -1.25 gives (-1.25 + 3.75) / 2.5 = 1. Math.Round sends exact halves to
        // the even number, so a car midway between lanes 1 and 2 reads as lane 2.
        return (int)System.Math.Round((P.player.transform.position.x + 3.75f) / 2.5f);
    }

    /// <summary>A mob of the scene's own prefabs on a lane, ahead of the car; turned 180 it comes head-on.</summary>
    static GameObject Place(GameObject prefab, int lane, float ahead, float turn = 0f)
    {
        // The mob stands at height 0, at the car's own z plus the distance ahead. Its x comes from
        // the same lane mapping the car steers by.
        Vector3 at = new Vector3(CarMovement.TrackToX(lane), 0f, P.player.transform.position.z + ahead);
        // Only the yaw is set. A turn of 180 faces the clone back toward the car, which the
        // front-hit test relies on.
        GameObject mob = (GameObject)Object.Instantiate(prefab, at, Quaternion.Euler(0f, turn, 0f));
        // A clone takes the active state of its source, so it is switched on here whatever state
        // the list entry is in.
        mob.SetActive(true);
        return mob;
    }

    /// <summary>
    /// The first entry of each MobManager list serves as the template for every truck or police car
    /// placed by the tests.
    /// </summary>
    static GameObject Truck { get { return MobManager.instance.trucks[0]; } }

    static GameObject Police { get { return MobManager.instance.policeCars[0]; } }

    [Fact]
    public void ButtonsSteerBetweenLanesInvertedInAPursuit()
    {
        // One press moves one lane, so the car starts on lane 2 and the first LEFT takes it to
        // lane 1.
        Play.Level(Level.ScenarioType.PursuitRun);
        Host.Touch("LEFT");
        Host.Run(1);
        Assert.Equal(1, Lane());
        Host.Touch("RIGHT");
        Host.Touch("RIGHT");
        Host.Run(1);
        Assert.Equal(3, Lane());
        // Waits up to 6 seconds for the pursuit to set inverseControl. From then on RIGHT steers
        // the car left, from lane 3 to lane 2.
        Assert.True(Play.Until(() => ButtonsControl.inverseControl, 6));
        Host.Touch("RIGHT");
        Host.Run(1);
        Assert.Equal(2, Lane());
    }

    [Fact]
    public void SwipesSteerAndBoostUnderSwipeControl()
    {
        Play.Menu();
        // Swipe control and the scenario are set before the level loads, so the level starts with
        // them.
        GameSettings.swipe = 1;
        LevelsManager.currentLevel.scenario = Level.ScenarioType.Test;
        Application.LoadLevel(1);
        Assert.True(Play.Until(() => Application.loadedLevelName == "Level", 10));
        Host.Step();
        // Under swipe control the LEFT button does not respond, so Touch reports false and only
        // the swipe steers.
        Assert.False(Host.Touch("LEFT"));
        Host.Swipe("left");
        Host.Run(1);
        Assert.Equal(1, Lane());
        // Swipes act at once, with no time run: up sets turbo to turboStrength, and down puts it
        // back to 1.
        Host.Swipe("up");
        Assert.Equal(Car.turboStrength, Car.turbo);
        Host.Swipe("down");
        Assert.Equal(1f, Car.turbo);
    }

    [Fact]
    public void NitroBurnsTheTankThenOpensTheNitroWindow()
    {
        Play.Level(Level.ScenarioType.Test);
        Host.Touch("BOOST");
        Assert.Equal(Car.turboStrength, Car.turbo);
        Assert.True(P._parametrs.nitroGFX.activeSelf);
        // Two seconds of nitro take the car past speed 30. At 4.5 seconds the tank still holds
        // some nitro; within the next 2 seconds it empties and turbo drops back to 1.
        Host.Run(2);
        Assert.True(P.Speed > 30f);
        Host.Run(2.5f);
        Assert.False(P.Nitro.isEmpty);
        Assert.True(Play.Until(() => Car.turbo == 1f, 2));
        Assert.True(P.Nitro.isEmpty);
        Assert.False(P._parametrs.nitroGFX.activeSelf);
        // With the tank empty a boost cannot start: the nitro window opens and time stops.
        Host.Touch("BOOST");
        Assert.True(Gui.nitro.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ABoostIsRefusedWithinTheCooldown()
    {
        Play.Level(Level.ScenarioType.Test);
        Host.Touch("BOOST");
        Host.Run(1);
        // One second after a boost, a second press leaves turbo at 1. Calling StartTurbo directly
        // is refused as well, so the wait does not depend on the button. 0.1 seconds later the
        // press is accepted.
        Host.Touch("BOOST");
        Assert.Equal(1f, Car.turbo);
        Car.StartTurbo();
        Assert.Equal(1f, Car.turbo);
        Host.Run(0.1f);
        Host.Touch("BOOST");
        Assert.Equal(Car.turboStrength, Car.turbo);
    }

    [Fact]
    public void HealthPackRepairsElseOpensTheHealthPackWindow()
    {
        Play.Level(Level.ScenarioType.Test);
        int packs = GameSettings.health;
        // While the car is undamaged, the press costs no pack.
        Host.Touch("HP");
        Assert.Equal(packs, GameSettings.health);
        P.damage = 0.5f;
        Host.Touch("HP");
        Assert.Equal(packs - 1, GameSettings.health);
        // A pack over-repairs, taking damage below zero to -1.05 divided by damageResistance (for
        // example -0.525 for a resistance of 2). It also queues achievement 8.
        Assert.Equal(-1.05f / P._parametrs.damageResistance, P.damage, 3);
        Assert.Contains(8, Achievements.ListOfNewAchievementsId);
        // With no packs left, the press opens the health pack window and pauses the game.
        GameSettings.health = 0;
        Host.Touch("HP");
        Assert.True(Gui.healtPackUp.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void RearHitCostsDamageEndsNitroAndPushesBackWithSparks()
    {
        Play.Level(Level.ScenarioType.Test);
        Host.Run(1);
        Host.Touch("BOOST");
        // The truck stands on the car's own lane 2, and the car, on nitro, runs into its rear.
        GameObject truck = Place(Truck, 2, 20f);
        Assert.True(Play.Until(() => P.damage > 0f, 3));
        // A rear hit on a truck costs 0.4 damage, ends the nitro, starts a push block, and parents
        // the spark effect to the car.
        Assert.Equal(0.4f, P.damage, 3);
        Assert.Equal(1f, Car.turbo);
        Assert.True(Car.pushBlockTime > 0f);
        Assert.Equal(P.player.transform, GameObject.Find("CrashSparks(Clone)").transform.parent);

        Object.Destroy(truck);
        Host.Run(2);
        // Two seconds later, a police car on the same lane adds only 0.1, for 0.5 in all.
        Place(Police, 2, 10f);
        Assert.True(Play.Until(() => P.damage > 0.45f, 3));
        Assert.Equal(0.5f, P.damage, 3);
        Assert.True(Car.pushBlockTime > 0f);
    }

    [Fact]
    public void SideHitPushesALaneAndCostsDamageOnlyOnLanes0To3()
    {
        Play.Level(Level.ScenarioType.Test);
        Host.Run(1);
        GameObject truck = Place(Truck, 1, 4f);
        truck.transform.position -= new Vector3(0.1f, 0f, 0f);
        // Steering left into the truck's side costs 0.1, and the car's track ends back at 2.
        Host.Touch("LEFT");
        Assert.True(Play.Until(() => P.damage > 0f, 1));
        Assert.Equal(0.1f, P.damage, 3);
        Assert.Equal(2, Car.track);
        Object.Destroy(truck);

        Host.Run(1);
        Place(Police, 3, 4f);
        Host.Touch("RIGHT");
        Assert.True(Play.Until(() => P.damage > 0.15f, 1));
        Assert.Equal(0.2f, P.damage, 3);
        Assert.Equal(2, Car.track);

        Host.Run(1);
        // Two lefts, half a second apart, bring the car to lane 0.
        Host.Touch("LEFT");
        Host.Run(0.5f);
        Host.Touch("LEFT");
        Host.Run(1);
        Assert.Equal(0, Lane());
        // Outside lanes 0 to 3, the LEFT press sets track -1 and the car is pushed back to lane 0
        // within a second. Damage stays at 0.2.
        Place(Truck, -1, 4f);
        Host.Touch("LEFT");
        Assert.Equal(-1, Car.track);
        Assert.True(Play.Until(() => Car.track == 0, 1));
        Host.Run(1);
        Assert.Equal(0.2f, P.damage, 3);
        Assert.Equal(0, Lane());
    }

    [Fact]
    public void FrontHitSmashesTheCarIntoTheSaveMeWindow()
    {
        Play.Level(Level.ScenarioType.Test);
        Host.Run(1);
        // Turned 180, the truck comes head-on. The front hit kills the car and opens the save-me
        // window with its countdown running, started between 6 seconds and
        // M_CarIsSmashed_D__time_counter.
        Place(Truck, 2, 30f, 180f);
        Assert.True(Play.Until(() => P.killed, 3));
        Assert.Equal(1, P.number_of_saveMeUsed);
        Assert.True(Gui.saveMe.activeSelf);
        Assert.True(Gui.licznikRepairMe.run);
        Assert.InRange(Gui.licznikRepairMe.timeToEnd, 6f, ResourcesManager.M_CarIsSmashed_D__time_counter);
    }

    [Fact]
    public void SmashedCarRevivesForOneTwoThreeKeysElseTheGameEnds()
    {
        // DEBUG_MODE is set only while the level loads and is cleared right after, so it does not
        // outlast this test.
        System.Environment.SetEnvironmentVariable("DEBUG_MODE", "1");
        Play.Level(Level.ScenarioType.Test);
        System.Environment.SetEnvironmentVariable("DEBUG_MODE", null);
        Host.Run(2);
        GameSettings.health = 4;
        int[] needed = { 1, 2, 3 };
        // The first revive costs 1 key, taking health from 4 to 3; the second costs 2, from 3 to
        // 1. The third needs 3 with only 1 left, so health stays at 1 and the car stays killed.
        int[] left = { 3, 1, 1 };
        for (int i = 0; i < 3; i++)
        {
            Host.Touch("KILL");
            Assert.True(P.killed);
            Assert.Equal(needed[i], Keys.Needed());
            Host.Touch("SAVE ME");
            Assert.Equal(left[i], GameSettings.health);
            Assert.Equal(i == 2, P.killed);
        }
        Assert.True(Gui.saveMe.activeSelf);
        P.number_of_saveMeUsed = 0;
        Assert.Equal(3, Keys.Needed());

        // The game ends; in debug mode the rate prompt follows every game.
        int cash = GameSettings.Cash;
        Assert.True(Play.Until(() => Gui.rateMe.activeSelf, 8));
        // The earned cash is added as a whole number, cut down by the int cast, and is already
        // written to PlayerPrefs under "Cash".
        Assert.True(GameSettings.CashErnedForNewScore > 0f);
        Assert.Equal(cash + (int)GameSettings.CashErnedForNewScore, GameSettings.Cash);
        Assert.Equal(GameSettings.Cash, PlayerPrefs.GetInt("Cash"));
        Assert.True(GameSettings.summary);
    }

    [Fact]
    public void RevivalPlaysOnAndTheTenthGameOfAThirdSessionEndsInTheRatePrompt()
    {
        Play.Level(Level.ScenarioType.Test);
        Host.Run(1);
        // Full damage takes effect on the next step, which opens the save-me window that SAVE ME
        // answers.
        P.damage = 1f;
        Host.Step();
        Host.Touch("SAVE ME");
        Host.Run(1);
        Assert.True(P.Speed > 10f);
        Assert.False(Gui.saveMe.activeSelf);

        // No packs, a third session and a tenth game: the out-of-HP countdown starts instead of
        // the smashed one. The game then ends in the rate prompt while the Level scene stays
        // loaded.
        GameSettings.health = 0;
        GameSettings.Number_of_sessions = 3;
        GameSettings.totalGames = 10;
        P.damage = 1f;
        Host.Step();
        Assert.Equal(ResourcesManager.M_OutOfHP_D__time_counter, Gui.licznikRepairMe.timeToEnd, 1);
        Assert.True(Play.Until(() => Gui.rateMe.activeSelf, 6));
        Assert.Equal("Level", Application.loadedLevelName);
        Assert.True(GameSettings.summary);
    }

    [Fact]
    public void CarParametersAndGhostModeForThirtySeconds()
    {
        Play.Level(Level.ScenarioType.Test);
        // The default tuning is read from the car: its spring factors and a centre of mass 0.3
        // above the body's origin.
        Assert.Equal(0.8f, Car.frontSpringFactor, 3);
        Assert.Equal(0.6f, Car.rearSpringFactor, 3);
        Assert.Equal(new Vector3(0f, 0.3f, 0f), P.player.rigidbody.centerOfMass);
        Assert.False(P._parametrs.likeASirON.activeSelf);
        // The extra object turns on only once MBextrasON runs with GameSettings.likeASirON set to
        // 1.
        GameSettings.likeASirON = 1;
        P._parametrs.MBextrasON();
        Assert.True(P._parametrs.likeASirON.activeSelf);

        // Ghost mode puts the car on the CarWidmo layer, so a truck on its lane causes no damage.
        // The mode still holds at 29.5 seconds and is over by 30.5.
        P._parametrs.TurnOnWidmo();
        Assert.Equal(LayerMask.NameToLayer("CarWidmo"), P.player.layer);
        Place(Truck, 2, 20f);
        Host.Run(3);
        Assert.Equal(0f, P.damage);
        Host.Run(26.5f);
        Assert.Equal(LayerMask.NameToLayer("CarWidmo"), P.player.layer);
        Host.Run(1);
        Assert.Equal(LayerMask.NameToLayer("Car"), P.player.layer);
    }

    [Fact]
    public void CheaterLockerQuitsOnlyInTheFirstThreeGamesOnBigValuesWithAdverts()
    {
        Play.Fresh();
        GameSettings.totalGames = 2;
        // 100000 does not trigger a quit. Each later call with 100001 fails one other condition: a
        // paid user, then a totalGames of 3. QuitRequested is read only after these calls, so none
        // of the three may have asked to quit.
        CheaterLocker.Check(100000f);
        GameSettings.IsPaidUser = true;
        CheaterLocker.Check(100001f);
        GameSettings.IsPaidUser = false;
        GameSettings.totalGames = 3;
        CheaterLocker.Check(100001f);
        Assert.False(Host.QuitRequested);
        GameSettings.totalGames = 2;
        CheaterLocker.Check(100001f);
        Assert.True(Host.QuitRequested);
    }
}
