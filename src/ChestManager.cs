using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a pool of chests for each chest prefab's type.
/// </summary>
public class ChestManager : SingletonBehaviour<ChestManager>
{
    public List<ChestBehaviour> chestPrefabs = new List<ChestBehaviour>();
    public int countPerType = 10;

    private Dictionary<ChestType, ChestsContainer> _pools;

    void Awake()
    {
        _pools = new Dictionary<ChestType, ChestsContainer>();
        foreach (ChestBehaviour prefab in chestPrefabs)
        {
            ChestsContainer container = new ChestsContainer();
            container.InstantiateChests(countPerType, prefab);
            foreach (GameObject chest in container.chestsDischarged)
            {
                chest.GetComponent<ChestBehaviour>().container = container;
            }
            _pools[prefab.type] = container;
        }
    }

    /// <summary>
    /// A free chest of the type, still inactive, or null when none is free.
    /// </summary>
    public GameObject GetFree(ChestType type)
    {
        ChestsContainer container;
        return _pools.TryGetValue(type, out container) ? container.GetFree() : null;
    }
}
