/*
 * Drives the level's sequence of spawn phases. Start picks one endless coroutine based on the
 * current level's scenario. Each scenario builds a list of phase iterators and steps through them
 * by hand with MoveNext, so one phase finishes before the next begins. Phases act by writing
 * shared state held elsewhere: MobManager's targetGenerationMode, WorldManager's
 * currentIndexListaList, camera presets, and static flags on ButtonsControl, ChestBehaviour and
 * GenerateChests. Boss phases set bossActive and then wait until another component sets it back to
 * false. Two hide flags are stored in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GamemodeManager : MonoBehaviour
{


    /// <summary>
    /// Set in Awake with no duplicate check, so if several instances exist, the last one to wake is
    /// the one reached through instance.
    /// </summary>
    private static GamemodeManager _instance;

    public GenerationMode mode = GenerationMode.NormalTrucks;

    [HideInInspector]
    public bool bossActive = false;
    public int prefabList = 0;

    /// <summary>
    /// Stored as 0 or 1 so they map directly onto PlayerPrefs.SetInt and GetInt; any nonzero value
    /// reads as true.
    /// </summary>
    int _hidePursuitJoker = 0;
    int _hideGoldrunTatiana = 0;

    public static GamemodeManager instance
    {
        get
        {
            return _instance;
        }
    }

    #region Public Functions
    /// <summary>
    /// Setting the property writes PlayerPrefs straight away, so the choice is kept across sessions
    /// without any extra save call.
    /// </summary>
    public bool hidePursuitJoker
    {
        get { return _hidePursuitJoker != 0; }
        set { 
            _hidePursuitJoker = value ? 1 : 0;
            PlayerPrefs.SetInt("HidePursuitJoker", _hidePursuitJoker);
        }
    }

    public bool hideGoldrunTatiana
    {
        get { return _hideGoldrunTatiana != 0; }
        set { 
            _hideGoldrunTatiana = value ? 1 : 0;
            PlayerPrefs.SetInt("HideGoldrunTatiana", _hideGoldrunTatiana);
        }
    }
    #endregion

    #region Unity Methods
    /// <summary>
    /// Loads the saved hide flags before any Start runs, so the scenario coroutines see the stored
    /// values. A missing key defaults to 0, meaning not hidden.
    /// </summary>
    void Awake()
    {
        _instance = this;

        _hidePursuitJoker = PlayerPrefs.GetInt("HidePursuitJoker", 0);
        _hideGoldrunTatiana = PlayerPrefs.GetInt("HideGoldrunTatiana", 0);
    }

    /// <summary>
    /// Resets the world list index to 0 before starting the scenario. A scenario value outside the
    /// five cases starts no coroutine, and no phases run.
    /// </summary>
    void Start()
    {
        mode = GenerationMode.NormalTrucks;
        WorldManager.instance.currentIndexListaList = 0;
        switch(LevelsManager.currentLevel.scenario)
        {
            case Level.ScenarioType.Normal: StartCoroutine(GenerationScenarioNormal()); break;
            case Level.ScenarioType.PursuitRun: StartCoroutine(GenerationScenarioPursuitRun()); break;
            case Level.ScenarioType.GoldRun: StartCoroutine(GenerationScenarioGoldRun()); break;
            case Level.ScenarioType.EscapeRun: StartCoroutine(GenerationScenarioEscapeRun()); break;
            case Level.ScenarioType.Test: StartCoroutine(GenerationScenarioTest()); break;
        }
    }
    #endregion

    #region Coroutines
    /// <summary>
    /// Each pass of the outer loop adds one round of phases and then plays the list. The list is
    /// never cleared, so earlier iterators stay in it; they are already finished, so for those only
    /// the flag resets run before the new phases play.
    /// </summary>
    IEnumerator GenerationScenarioNormal()
    {
        List<IEnumerator> scenario = new List<IEnumerator>();
        for (int j = 0; true; j++)
        {
            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                {
                    // For the first ten games a chopper opens the round when totalGames % 5 == 1,
                    // which is games 1 and 6.
                    if (GameSettings.totalGames < 10 && GameSettings.totalGames % 5 == 1)
                        scenario.Add(ChopperEnumerator());
                    // The interval grows with the square root. For example, at totalGames = 10 the
                    // divisor is 5 + 3 = 8, and 10 % 8 = 2, so a chopper is added.
                    if (GameSettings.totalGames >= 10 && GameSettings.totalGames % (5 + (int)Mathf.Sqrt(GameSettings.totalGames)) == 2)
                        scenario.Add(ChopperEnumerator());
                    scenario.Add(GenerateNormalTruks(20));
                    scenario.Add(GenerateDropingTruks(10));
                }
                if (i == 1)
                {
                    // Setting i to 2 and continuing ends the loop before the second Cranes(10). In
                    // the first three games, each round therefore has one Cranes(10) phase, not two.
                    if (GameSettings.totalGames < 3)
                    {                       
                        i = 2;
                        continue;
                    }                    
                    scenario.Add(GenerateDropingTruks(25));
                }

                scenario.Add (Cranes (10));
            }

            // j starts at 0, so the first round ends with a chopper and Cranes(20). Odd rounds use
            // a plane, cranes and a gold truck phase instead.
            if (j % 2 == 1)
            {
                scenario.Add(PlaneEnumerator());
				scenario.Add (Cranes(20));
				scenario.Add(GenerateGoldTruks(10));
            }
            else
            {
                scenario.Add(ChopperEnumerator());
				scenario.Add (Cranes(20));
            }

                 
            // These flags are cleared before every phase because phases set them: Pursuit inverts
            // the controls, CranesCoroutine sets crane, and GoldTrucks sets generateOnlyGold.
            foreach (IEnumerator phase in scenario)
            {
                ButtonsControl.inverseControl = false;
                ChestBehaviour.crane = false;
                GenerateChests.generateOnlyGold = false;
                while (phase.MoveNext())
                    yield return phase.Current;
            }
        }
    }

    /// <summary>
    /// Sets a 45-second pursuit timer once, then repeats pursuit phases, each followed by a thief
    /// truck unless the player has hidden it.
    /// </summary>
    IEnumerator GenerationScenarioPursuitRun()
    {
        MobManager.instance.PursuitTimer = 45 ;
        List<IEnumerator> scenario = new List<IEnumerator>();
        while (true)
        {
            scenario.Add(PursuitEnumerator());
            if (!hidePursuitJoker)
                scenario.Add(ThiefTruck());

            foreach (IEnumerator phase in scenario)
            {
                ChestBehaviour.crane = false;
				GenerateChests.generateOnlyGold = false;
                while (phase.MoveNext())
                    yield return phase.Current;
            }
        }
    }

    /// <summary>
    /// The normal-truck warm-up is added once, before the loop, so it plays only in the first pass.
    /// After that, each pass adds one more gold run phase.
    /// </summary>
    IEnumerator GenerationScenarioGoldRun()
    {
        List<IEnumerator> scenario = new List<IEnumerator>();
        scenario.Add(GenerateNormalTruks2(20));
        while (true)
        {
            scenario.Add(GoldrunEnumerator());

            foreach (IEnumerator phase in scenario)
            {
                ChestBehaviour.crane = false;
                while (phase.MoveNext())
                    yield return phase.Current;
            }
        }
    }

    /// <summary>
    /// Same loop as PursuitRun, but with a 150-second timer and no thief truck.
    /// </summary>
    IEnumerator GenerationScenarioEscapeRun()
    {
        MobManager.instance.PursuitTimer = 150;
        List<IEnumerator> scenario = new List<IEnumerator>();
        while (true)
        {
            scenario.Add(PursuitEnumerator());

            foreach (IEnumerator phase in scenario)
            {
                ChestBehaviour.crane = false;
				GenerateChests.generateOnlyGold = false;
                while (phase.MoveNext())
                    yield return phase.Current;
            }
        }
    }

	/// <summary>
	/// DroppingTrucks switches the mode when it is called and returns the wait, so the phase lasts
	/// time seconds, plus half a second if generation is off.
	/// </summary>
	IEnumerator GenerateDropingTruks(float time){
        yield return DroppingTrucks(time);
        yield return WeitForGenerationEnd ();
	}

	IEnumerator GenerateGoldTruks(float time){
		yield return GoldTrucks(time);
		yield return WeitForGenerationEnd ();
	}

	/// <summary>
	/// Normal trucks begin at once; the phase then waits time seconds plus the extra check.
	/// </summary>
	IEnumerator GenerateNormalTruks(float time){
		NormalTrucks ();
		yield return new WaitForSeconds (time);
        yield return WeitForGenerationEnd();
	}

	/// <summary>
	/// Used only as the gold run warm-up. Unlike GenerateNormalTruks, it skips the generation-off
	/// check.
	/// </summary>
	IEnumerator GenerateNormalTruks2(float time){
		NormalTrucks ();
		yield return new WaitForSeconds (time);
	}

	IEnumerator GeneratePolice(float time){
		PolicePatrol ();
		yield return new WaitForSeconds (time);
	}

    /// <summary>
    /// Adds a single half-second wait only when MobManager reports generation off; otherwise it
    /// ends at once.
    /// </summary>
    IEnumerator WeitForGenerationEnd()
    {
        if (!MobManager.instance.generationOn)
            yield return new WaitForSeconds(.5f);
    }

	/// <summary>
	/// Requests world list 2 and polls once a second until WorldManager reports it active. After a
	/// 4-second delay, it starts the wind effect and the plane boss.
	/// </summary>
	IEnumerator PlaneEnumerator(){
        WorldManager.instance.currentIndexListaList = 2;
		while ( WorldManager.instance.currentIndexListaListIter != 2 )
		{
			yield return new WaitForSeconds(1);
            if (!MobManager.instance.generationOn)
                yield return new WaitForSeconds(.5f);
        }
		
		yield return new WaitForSeconds (4);
        if (!MobManager.instance.generationOn)
            yield return new WaitForSeconds(.5f);

		SingletonBehaviour<CameraFX>.instance.superWindOn ();
		MotherfuckingPlane ();
		
		// This class never sets bossActive back to false, so the phase ends only when another
		// component does.
		while (bossActive) 
		{
			yield return new WaitForEndOfFrame();
            if (!MobManager.instance.generationOn)
                yield return new WaitForSeconds(.5f);
        }

		SingletonBehaviour<CameraFX>.instance.superWindOff ();
		
		Achievements.checkAndSet (AchievementsList.MISISTALONE);
	}

	/// <summary>
	/// Calls Nothing each second until every mob is gone, so the chopper starts on an empty road.
	/// After that it follows the same steps as PlaneEnumerator.
	/// </summary>
	IEnumerator ChopperEnumerator(){
		while( MobManager.instance.mobCount > 0 )
		{
			Nothing();
			yield return new WaitForSeconds(1);
		}

		WorldManager.instance.currentIndexListaList = 2;
		while ( WorldManager.instance.currentIndexListaListIter != 2 )
		{
			yield return new WaitForSeconds(1);
            if (!MobManager.instance.generationOn)
                yield return new WaitForSeconds(.5f);
        }
		
		yield return new WaitForSeconds (4);
        if (!MobManager.instance.generationOn)
            yield return new WaitForSeconds(.5f);

		SingletonBehaviour<CameraFX>.instance.superWindOn ();
		MotherfuckingChopper ();
		
		while (bossActive) 
		{
			yield return new WaitForEndOfFrame();
            if (!MobManager.instance.generationOn)
                yield return new WaitForSeconds(.5f);
        }


		SingletonBehaviour<CameraFX>.instance.superWindOff ();
		Achievements.checkAndSet (AchievementsList.MISISTALONE);
	}

    /// <summary>
    /// After 5 seconds it spawns the thief truck and shows the pursuit camera for 3 seconds. It
    /// then waits until the boss flag clears.
    /// </summary>
    IEnumerator ThiefTruck()
    {

        yield return new WaitForSeconds(5);

		MobManager.instance.targetGenerationMode = GenerationMode.ThiefTruck;

        GameplayCameraManager.instance.SetPursuitCamera();
        bossActive = true;
        yield return new WaitForSeconds(3);
        GameplayCameraManager.instance.SetNormalCamera();

        while (bossActive)
        {
            yield return new WaitForEndOfFrame();
            if (!MobManager.instance.generationOn)
                yield return new WaitForSeconds(.5f);
        }
    }

    /// <summary>
    /// Switches to the dropping environment, waits for the road to clear, then waits 4 seconds and
    /// sets GoldRun generation. It returns right after that, so the loop's next instance calls
    /// Nothing each second while any mobs remain.
    /// </summary>
    IEnumerator GoldrunEnumerator()
    {
        ChangeEnviroment_and_Camera(GenerationMode.DroppingTrucks);
        while (MobManager.instance.mobCount > 0)
        {

            Nothing();
            yield return new WaitForSeconds(1);
        }

        yield return new WaitForSeconds(4);
		MobManager.instance.targetGenerationMode = GenerationMode.GoldRun;
    }

	/// <summary>
	/// Sets the start camera and then the pursuit camera in the same frame, and empties the
	/// player's nitro.
	/// </summary>
	IEnumerator PursuitEnumerator(){
        MobManager.instance.targetGenerationMode = GenerationMode.Pursuit;
        GameplayCameraManager.instance.SetPursuitStartCamera();
        SingletonBehaviour<PlayerManager>.instance.Nitro.clearNitro();
        GameplayCameraManager.instance.SetPursuitCamera();
        yield return new WaitForSeconds(4.5f);
		ChangeEnviroment_and_Camera(GenerationMode.Pursuit);
		// The 4.5-second delay runs before this wait. Pursuit mode switches to world list 2 and
		// inverts the controls until a later phase resets them.
		while( MobManager.instance.mobCount > 0 )
		{
			Nothing();
			yield return new WaitForSeconds(1);
		}

        WorldManager.instance.currentIndexListaList = 2;
        while (WorldManager.instance.currentIndexListaListIter != 2)
        {
            yield return new WaitForSeconds(1);
            if (!MobManager.instance.generationOn)
                yield return new WaitForSeconds(.5f);
        }

        if (!MobManager.instance.generationOn)
            yield return new WaitForSeconds(.5f);
        // The pursuit boss has no separate spawn call; setting bossActive is what holds the phase
        // open.
        SingletonBehaviour<CameraFX>.instance.superWindOn();
        bossActive = true;
		while (bossActive) 
		{
			yield return new WaitForEndOfFrame();
            if (!MobManager.instance.generationOn)
                yield return new WaitForSeconds(.5f);
        }
	}

    /// <summary>
    /// Repeats a chopper boss forever, with no wait for mobs to clear, for testing.
    /// </summary>
    IEnumerator GenerationScenarioTest ()
	{
		while(true)
		{
            WorldManager.instance.currentIndexListaList = 2;
            while (WorldManager.instance.currentIndexListaListIter != 2)
            {
                yield return new WaitForSeconds(1);
            }

            yield return new WaitForSeconds(4);
            if (!MobManager.instance.generationOn)
                yield return new WaitForSeconds(.5f);

            SingletonBehaviour<CameraFX>.instance.superWindOn ();
			MotherfuckingChopper ();

			while (bossActive) 
			{
				yield return new WaitForEndOfFrame();
                if (!MobManager.instance.generationOn)
                    yield return new WaitForSeconds(.5f);
            }

			SingletonBehaviour<CameraFX>.instance.superWindOff ();
			
			Achievements.checkAndSet (AchievementsList.MISISTALONE);

		}
	}

	/// <summary>
	/// The crate setup runs as its own coroutine, so the phase timer starts at once instead of
	/// waiting for mobs to clear.
	/// </summary>
	IEnumerator Cranes(float time)
	{
		StartCoroutine( CranesCoroutine() );

		// Early games get longer crane phases. For example, Cranes(10) lasts 15 seconds when
		// totalGames < 10 and 10 seconds afterwards.
		if( GameSettings.totalGames < 10 )
			yield return new WaitForSeconds( time * 1.5f );
		else
			yield return new WaitForSeconds( time );

        if (!MobManager.instance.generationOn)
            yield return new WaitForSeconds(.5f);

		// Ends crane pickups, then allows 2.2 seconds before the next phase.
		ChestBehaviour.crane = false;

		yield return new WaitForSeconds(2.2f);
        if (!MobManager.instance.generationOn)
            yield return new WaitForSeconds(.5f);
    }

	/// <summary>
	/// Stops new spawns and moves to world list 3. It enables crane pickups only once at most two
	/// mobs remain.
	/// </summary>
	IEnumerator CranesCoroutine()
	{
		MobManager.instance.targetGenerationMode = GenerationMode.Nothing;
		ChangeEnviroment_and_Camera(GenerationMode.Crates);

		while( MobManager.instance.mobCount > 2 )
        {
            yield return new WaitForSeconds(0.1f);
            if (!MobManager.instance.generationOn)
                yield return new WaitForSeconds(.5f);
        }

		ChestBehaviour.crane = true;
        GameplayCameraManager.instance.SetNormalCamera();
    }
    #endregion

    #region Modes Methods
    void NormalTrucks()
    {
        ChangeEnviroment_and_Camera(GenerationMode.NormalTrucks);
        MobManager.instance.targetGenerationMode = GenerationMode.NormalTrucks;
    }
    void PolicePatrol()
    {
        ChangeEnviroment_and_Camera(GenerationMode.NormalTrucks);
        MobManager.instance.targetGenerationMode = GenerationMode.PolicePatrol;
    }
    void Nothing()
    {
        GameplayCameraManager.instance.SetNormalCamera();
        MobManager.instance.targetGenerationMode = GenerationMode.Nothing;
    }
    /// <summary>
    /// Returns the wait rather than yielding it, so callers can switch the mode and yield the delay
    /// in one step.
    /// </summary>
    YieldInstruction DroppingTrucks(float time)
    {
        ChangeEnviroment_and_Camera(GenerationMode.DroppingTrucks);
        MobManager.instance.targetGenerationMode = GenerationMode.DroppingTrucks;
        return new WaitForSeconds(time);
    }
    /// <summary>
    /// Sets generateOnlyGold before the switch; the scenario loop clears it before the next phase.
    /// </summary>
    YieldInstruction GoldTrucks(float time)
    {
		GenerateChests.generateOnlyGold = true;
		ChangeEnviroment_and_Camera(GenerationMode.DroppingTrucks);
        MobManager.instance.targetGenerationMode = GenerationMode.DroppingTrucks;
        return new WaitForSeconds(time);
    }
    void MotherfuckingPlane()
	{
		bossActive = true;
		MobManager.instance.targetGenerationMode = GenerationMode.Plane;
	}
	void MotherfuckingChopper()
	{
		bossActive = true;
		MobManager.instance.targetGenerationMode = GenerationMode.Chopper;
	}

    #endregion

    #region Util





	/// <summary>
	/// Maps a mode to a world list index: normal trucks use 0 with the normal camera, dropping
	/// trucks use 1 with the dropping camera, plane, chopper and pursuit use 2, and crates use 3.
	/// Any other mode changes nothing.
	/// </summary>
	private void ChangeEnviroment_and_Camera (GenerationMode gameModeGoal)
	{
		switch(gameModeGoal){
		case GenerationMode.Plane:
            WorldManager.instance.currentIndexListaList = 2;
			break;
		case GenerationMode.DroppingTrucks:
			GameplayCameraManager.instance.setDroppingCamera();
			WorldManager.instance.currentIndexListaList = 1;
			break;
		case GenerationMode.NormalTrucks:
			GameplayCameraManager.instance.SetNormalCamera();
			WorldManager.instance.currentIndexListaList = 0;
			break;
		case GenerationMode.Crates:
			WorldManager.instance.currentIndexListaList = 3;
			break;
		case GenerationMode.Chopper:
            WorldManager.instance.currentIndexListaList = 2;
			break;
        // Only pursuit changes the controls; the normal scenario resets them before each phase.
        case GenerationMode.Pursuit:
            WorldManager.instance.currentIndexListaList = 2;
            ButtonsControl.inverseControl = true;
            break;
		}
	}

    #endregion
}
