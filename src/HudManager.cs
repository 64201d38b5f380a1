using UnityEngine;

/// <summary>
/// Shows or hides the objects of the in-game HUD.
/// </summary>
public class HudManager : SingletonBehaviour<HudManager>
{
    public GameObject[] elements = new GameObject[0];

    public void HudSetActive(bool active)
    {
        foreach (GameObject element in elements)
        {
            if (element)
            {
                element.SetActive(active);
            }
        }
    }
}
