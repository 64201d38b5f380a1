using UnityEngine;

/// <summary>
/// Tells Swrve of the currency the game gives away while DebugManager.SWRVE_ON is set.
/// Kept across scenes; later copies remove themselves.
/// </summary>
public class SWRVE_Currencies : SingletonBehaviour<SWRVE_Currencies>
{
    public int mysteryBoxGold = 100000;

    void Awake()
    {
        KeepAcrossScenes();
    }

    public void MysteryBox()
    {
        if (DebugManager.SWRVE_ON)
        {
            SwrveComponent.Instance.SDK.CurrencyGiven("gold", mysteryBoxGold);
        }
    }
}
