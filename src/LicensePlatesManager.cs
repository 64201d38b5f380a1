using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The licence plates: which are owned, the ones newly collected (shown in the main menu after
/// a game) and the one chosen for the car (kept in PlayerPrefs).
/// </summary>
public class LicensePlatesManager : SingletonBehaviour<LicensePlatesManager>
{
    public static List<LicensePlateEntity> ListOfLicensePlates = new List<LicensePlateEntity>();

    public static List<LicensePlateEntity> NewLicensePlates = new List<LicensePlateEntity>();

    public static Action<LicensePlateEntity> OnChangePlateEvent;

    public static LicensePlateEntity currentPlate;

    public LicensePlateEntity[] plates = new LicensePlateEntity[0];

    public GameObject newPlatesWindow;

    public bool WaitForMainMenu
    {
        get { return NewLicensePlates.Count > 0; }
    }

    /// <summary>
    /// Collects every plate of that kind not owned yet; each becomes new.
    /// </summary>
    public static void GetPlatesForType(LicensePlateEnum type)
    {
        foreach (LicensePlateEntity plate in ListOfLicensePlates)
        {
            if (plate.type == type && !plate.acces)
            {
                plate.SetPossesion(true);
                NewLicensePlates.Add(plate);
            }
        }
    }

    public void OnNewLicensePlatesAfterGameplay()
    {
        newPlatesWindow.SetActive(true);
    }

    void Awake()
    {
        ListOfLicensePlates = new List<LicensePlateEntity>(plates);
        string chosen = PlayerPrefs.GetString("licensePlate", "");
        currentPlate = null;
        foreach (LicensePlateEntity plate in plates)
        {
            plate.Load();
            if (plate.name == chosen)
                currentPlate = plate;
        }
        if (currentPlate != null)
            LicensePlate.ChangePlate(currentPlate);
    }

    void OnEnable()
    {
        OnChangePlateEvent += OnChangePlate;
    }

    void OnDisable()
    {
        OnChangePlateEvent -= OnChangePlate;
    }

    private void OnChangePlate(LicensePlateEntity plate)
    {
        currentPlate = plate;
        PlayerPrefs.SetString("licensePlate", plate.name);
    }
}
