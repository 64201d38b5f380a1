using UnityEngine;

/// <summary>
/// The showcase car of the main menu. The lastValid calls put the saved choice (index kept in
/// PlayerPrefs, 0 when none is saved) back on show for each part list.
/// </summary>
public class MainMenu_CarControler : SingletonBehaviour<MainMenu_CarControler>
{
    public GameObject currentCarObject;

    public GameObject[] cars = new GameObject[0];

    public GameObject[] carpaints = new GameObject[0];

    public GameObject[] frontSpoilers = new GameObject[0];

    public GameObject[] rearSpoilers = new GameObject[0];

    public GameObject[] rims = new GameObject[0];

    public void lastValidCar()
    {
        GameObject car = ShowLastValid(cars, "lastValidCar");
        if (car)
            currentCarObject = car;
    }

    public void lastValidCarpaint()
    {
        ShowLastValid(carpaints, "lastValidCarpaint");
    }

    public void LastValidFrontSpoiler()
    {
        ShowLastValid(frontSpoilers, "lastValidFrontSpoiler");
    }

    public void LastValidRearSpoiler()
    {
        ShowLastValid(rearSpoilers, "lastValidRearSpoiler");
    }

    public void lastValidRims()
    {
        ShowLastValid(rims, "lastValidRims");
    }

    private static GameObject ShowLastValid(GameObject[] parts, string key)
    {
        int valid = PlayerPrefs.GetInt(key, 0);
        GameObject shown = null;
        for (int i = 0; i < parts.Length; i++)
        {
            parts[i].SetActive(i == valid);
            if (i == valid)
                shown = parts[i];
        }
        return shown;
    }
}
