using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns the traffic of the mode GamemodeManager asks for ahead of the player, drives it, and
/// removes what the player has left behind.
/// </summary>
public class MobManager : SingletonBehaviour<MobManager>
{
    private class Mob
    {
        public GameObject obj;
        public bool boss;
        public float bossTimer;
        public bool thief;
    }

    // Trucks carry child colliders tagged "przod", "bok" and "tyl" on layer "Car"; dropping trucks
    // carry GenerateChests, which drops the chests.
    public GameObject[] trucks;
    public GameObject[] policeCars;
    public GameObject[] droppingTrucks;
    public GameObject plane;
    public GameObject chopper;
    public GameObject thiefTruck;

    public float spawnDistance = 80f;
    public float removeDistance = 20f;
    public float spawnInterval = 1.5f;
    public float mobSpacing = 12f;
    public float mobSpeed = 5f;
    public float bossDistance = 40f;
    public float bossRunTime = 15f;

    [HideInInspector]
    public GenerationMode targetGenerationMode = GenerationMode.Nothing;

    /// <summary>
    /// Seconds of pursuit left; it runs while the pursuit boss phase is on.
    /// </summary>
    [HideInInspector]
    public float PursuitTimer;

    [HideInInspector]
    public bool _isGenerationFinish;

    [HideInInspector]
    public float sinTime;

    private readonly List<Mob> _mobs = new List<Mob>();
    private GenerationMode _lastMode = GenerationMode.Nothing;
    private float _spawnTimer;

    public bool generationOn
    {
        get { return !_isGenerationFinish && PlayerManager.instance.IsAlive; }
    }

    public int mobCount
    {
        get { return _mobs.Count; }
    }

    void Update()
    {
        sinTime += Time.deltaTime;
        // Nothing only pauses spawning: a pursuit stays in force until another mode replaces it.
        if (targetGenerationMode != GenerationMode.Nothing)
            _lastMode = targetGenerationMode;

        float playerZ = PlayerManager.instance.player.transform.position.z;
        for (int i = _mobs.Count - 1; i >= 0; i--)
        {
            if (!Move(_mobs[i], playerZ))
                _mobs.RemoveAt(i);
        }

        if (_lastMode == GenerationMode.Pursuit && GamemodeManager.instance.bossActive && generationOn)
        {
            PursuitTimer -= Time.deltaTime;
            if (PursuitTimer <= 0f)
            {
                PursuitTimer = 0f;
                GamemodeManager.instance.bossActive = false;
            }
        }

        if (generationOn)
            Generate(playerZ);
    }

    public void RemoveAllMobs()
    {
        foreach (Mob mob in _mobs)
        {
            if (mob.obj != null)
                Destroy(mob.obj);
        }
        _mobs.Clear();
    }

    /// <summary>
    /// Returns false when the mob is gone: destroyed on its own, left behind, or a boss at the end
    /// of its run.
    /// </summary>
    private bool Move(Mob mob, float playerZ)
    {
        if (mob.obj == null)
            return false;

        Transform t = mob.obj.transform;
        if (mob.boss)
        {
            mob.bossTimer -= Time.deltaTime;
            if (mob.bossTimer <= 0f)
            {
                GamemodeManager.instance.bossActive = false;
                Destroy(mob.obj);
                return false;
            }
            // The boss keeps ahead of the player and weaves over the lanes.
            t.position = new Vector3(Mathf.Sin(sinTime) * 3.75f, t.position.y, playerZ + bossDistance);
        }
        else if (!mob.thief)
        {
            // The thief truck drives itself and is never left behind.
            t.position += Vector3.forward * mobSpeed * Time.deltaTime;
            if (t.position.z < playerZ - removeDistance)
            {
                Destroy(mob.obj);
                return false;
            }
        }
        return true;
    }

    private void Generate(float playerZ)
    {
        switch (targetGenerationMode)
        {
            case GenerationMode.NormalTrucks:
                Traffic(trucks, playerZ);
                break;
            case GenerationMode.PolicePatrol:
                Traffic(policeCars, playerZ);
                break;
            case GenerationMode.Pursuit:
                // The police come only once the pursuit itself has begun.
                if (GamemodeManager.instance.bossActive)
                    Traffic(policeCars, playerZ);
                break;
            case GenerationMode.DroppingTrucks:
                Traffic(droppingTrucks, playerZ);
                break;
            case GenerationMode.GoldRun:
                GenerateChests.generateOnlyGold = true;
                Traffic(droppingTrucks, playerZ);
                break;
            case GenerationMode.Plane:
                Boss(plane, playerZ);
                break;
            case GenerationMode.Chopper:
                Boss(chopper, playerZ);
                break;
            case GenerationMode.ThiefTruck:
                Thief(playerZ);
                break;
        }
    }

    private void Traffic(GameObject[] prefabs, float playerZ)
    {
        _spawnTimer -= Time.deltaTime;
        if (_spawnTimer > 0f || prefabs == null || prefabs.Length == 0)
            return;

        // One mob a row, so there is always a free lane to pass it.
        float z = playerZ + spawnDistance;
        if (_mobs.Exists(m => m.obj != null && Mathf.Abs(m.obj.transform.position.z - z) < mobSpacing))
            return;
        _spawnTimer = spawnInterval;

        GameObject prefab = prefabs[Random.Range(0, prefabs.Length)];
        Add(prefab, CarMovement.TrackToX(Random.Range(0, 4)), z);
    }

    /// <summary>
    /// One boss a boss phase: it runs for bossRunTime, then ends the phase.
    /// </summary>
    private void Boss(GameObject prefab, float playerZ)
    {
        if (!GamemodeManager.instance.bossActive || _mobs.Exists(m => m.boss))
            return;

        Mob mob = Add(prefab, 0f, playerZ + bossDistance);
        mob.boss = true;
        mob.bossTimer = bossRunTime;
    }

    /// <summary>
    /// The thief truck starts behind the player in lane 2 (lane 1 when the car is in lane 2), and
    /// overtakes to pace it.
    /// </summary>
    private void Thief(float playerZ)
    {
        if (_mobs.Exists(m => m.thief))
            return;

        int lane = PlayerManager.instance.carMovement.track == 2 ? 1 : 2;
        Mob mob = Add(thiefTruck, CarMovement.TrackToX(lane), playerZ - 20f);
        mob.thief = true;
        mob.obj.GetComponent<ThiefTruckMovement>().currentTrack = lane;
    }

    private Mob Add(GameObject prefab, float x, float z)
    {
        Mob mob = new Mob();
        Vector3 position = new Vector3(x, prefab.transform.position.y, z);
        mob.obj = Instantiate(prefab, position, prefab.transform.rotation) as GameObject;
        mob.obj.SetActive(true);
        _mobs.Add(mob);
        return mob;
    }
}
