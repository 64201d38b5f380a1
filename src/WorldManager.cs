using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays the road end to end ahead of the player from the part list GamemodeManager chooses, and
/// removes the parts the player has passed.
/// </summary>
public class WorldManager : SingletonBehaviour<WorldManager>
{
    public bool sunset;

    // Lists 0 to 3: normal traffic, dropping trucks, boss and pursuit, cranes.
    public PartParametrs[] normalParts;
    public PartParametrs[] droppingParts;
    public PartParametrs[] bossParts;
    public PartParametrs[] craneParts;

    public float partLength = 50f;
    public float viewDistance = 250f;

    /// <summary>
    /// The list the next part is taken from.
    /// </summary>
    [HideInInspector]
    public int currentIndexListaList;

    /// <summary>
    /// The list the last placed part came from, so it follows currentIndexListaList one part late.
    /// </summary>
    [HideInInspector]
    public int currentIndexListaListIter;

    private PartParametrs[][] _lists;
    private readonly Queue<GameObject> _parts = new Queue<GameObject>();
    private float _nextZ;

    void Start()
    {
        _lists = new PartParametrs[][] { normalParts, droppingParts, bossParts, craneParts };
        _nextZ = PlayerManager.instance.player.transform.position.z - partLength;
    }

    void Update()
    {
        float playerZ = PlayerManager.instance.player.transform.position.z;
        while (_nextZ < playerZ + viewDistance)
            PlaceNext();

        // A node left empty while its chest pool was used up takes a chest once one is free.
        foreach (GameObject part in _parts)
        {
            if (part.transform.position.z > playerZ)
                part.GetComponent<PartParametrs>().SetUp();
        }

        // A part goes once the player is a whole part length past its end.
        while (_parts.Count > 0 && _parts.Peek().transform.position.z + 2f * partLength < playerZ)
            Destroy(_parts.Dequeue());
    }

    private void PlaceNext()
    {
        PartParametrs[] list = _lists[currentIndexListaList];
        if (list != null && list.Length > 0)
        {
            PartParametrs prefab = list[Random.Range(0, list.Length)];
            GameObject part = Instantiate(prefab.gameObject, new Vector3(0f, 0f, _nextZ), Quaternion.identity) as GameObject;
            part.SetActive(true);
            part.GetComponent<PartParametrs>().SetUp();
            _parts.Enqueue(part);
        }
        currentIndexListaListIter = currentIndexListaList;
        _nextZ += partLength;
    }
}
