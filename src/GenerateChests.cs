using UnityEngine;

/// <summary>
/// Put on a chest-dropping truck: drops a pooled chest behind it at a steady pace. While
/// generateOnlyGold is set, the chests dropped are gold ones.
/// </summary>
public class GenerateChests : MonoBehaviour
{
    public static bool generateOnlyGold = false;

    public float interval = 2f;
    public Vector3 dropOffset = new Vector3(0f, 2f, -4f);

    private float _nextDrop;

    void OnEnable()
    {
        _nextDrop = Time.time + interval;
    }

    void Update()
    {
        if (Time.time < _nextDrop)
        {
            return;
        }
        _nextDrop = Time.time + interval;
        GameObject chest = SingletonBehaviour<ChestManager>.instance.GetFree(generateOnlyGold ? ChestType.gold : ChestType.damage);
        if (chest != null)
        {
            chest.GetComponent<ChestBehaviour>().Drop(transform.position + dropOffset);
        }
    }
}
