/*
 * Holds a car's stats and visual extras and manages its "widmo" state. That state moves the
 * collider to the "CarWidmo" layer and tells the CarPaintChange and AttachWheels components.
 * Update ends it after 30 s unless the main-menu flag read in OnEnable is set. Start also ends it,
 * which restores the "Car" layer.
 */
using System;
using UnityEngine;

[Serializable]
public class Parametrs : MonoBehaviour, IComparable<Parametrs>
{
    public LicensePlateEnum licensePlate;
    public ShieldInLevel shield;
    public int menuId;
    public int prefabId;
	public float mainMenuVelocity;
	private bool IsMainMenu;
	public GameObject likeASirON;
	public GameObject toothON;
	public GameObject toothPrefab;
    public GameObject nitroGFX;

    [HideInInspector]
    public float timeWidmo;

    [HideInInspector]
    public float last_timeWidmo;

    public int price = 1000;
    private bool widmo = false;

    public int maxSpeed;
    public int acceleration;
    public int damageResistance;
    public int handling;
    public int agility;
    public int boostCapacity;
    public float turboBurning;
    public GameObject Colider;
    public bool possesion;

    public string name;


    /// <summary>
    /// Sorting a list of cars orders them by menuId.
    /// </summary>
    public int CompareTo(Parametrs obj)
    {
        return menuId.CompareTo(obj.menuId);
    }

    public void TurnOnWidmo()
    {
        // Calling it again restarts the 30 s window.
        last_timeWidmo = Time.time;
        widmo = true;
        Colider.gameObject.layer = LayerMask.NameToLayer("CarWidmo");
        GetComponent<CarPaintChange>().TurnOnWidmo();
        GetComponent<AttachWheels>().TurnOnWidmo();
    }

    private void TurnOffWidmo()
    {
        widmo = false;
        Colider.gameObject.layer = LayerMask.NameToLayer("Car");
        GetComponent<CarPaintChange>().TurnOfWidmo();
        GetComponent<AttachWheels>().TurnOffWidmo();
    }
	
	public void MBextrasON()
	{
		if(GameSettings.likeASirON == 1){likeASirON.SetActive(true);} else{likeASirON.SetActive(false);}
		if(GameSettings.toothON == 1){toothON.SetActive(true);} else{toothON.SetActive(false);}
	}
	
	private void OnEnable()
	{
		// Captured at enable, so a later menu change takes effect only on the next enable.
		IsMainMenu = LevelsManager.IsInMainMenu;

        nitroGFX.SetActive(false);
        if (possesion)
        {
            LicensePlatesManager.GetPlatesForType(licensePlate);
        }
    }

	// Use this for initialization
	void Start ()
	{
        nitroGFX.SetActive(false);
        // A fresh tooth instance is parented to toothON at its origin, so it shows or hides with
        // toothON in MBextrasON.
        GameObject tooth =  Instantiate(toothPrefab) as GameObject;
		tooth.transform.parent = toothON.transform;
		tooth.transform.localPosition = Vector3.zero;
		MBextrasON();
        TurnOffWidmo();
    }

    // Update is called once per frame
    void Update()
	{
		if (IsMainMenu)
		{
			
		}
		else if (widmo && Time.time - last_timeWidmo > 30)
		{
			TurnOffWidmo();
		}
	}
}
