using UnityEngine;

/// <summary>
/// One menu of the main menu: a camera position whose child objects are the menu's content.
/// </summary>
public class MenuCamera : MonoBehaviour
{
    public int id;

    public string SWRVE_EventName;

    public void FastShowAndHide(bool show)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(show);
        }
    }
}
