/*
 * Applies the manager's current plate texture to each licensePlates object on enable, then again
 * whenever the static change event fires, until disabled.
 */
using UnityEngine;

public class LicensePlate : MonoBehaviour
{
	public GameObject[] licensePlates;
	
	private void OnChangePlate(LicensePlateEntity obj)
	{
		foreach (GameObject plate in licensePlates)
			if (obj != null) obj.ChangeTexture(plate);
	}

	public static void ChangePlate(LicensePlateEntity obj)
	{
		// With no subscribers the event is null, so raising is skipped instead of throwing.
		if(LicensePlatesManager.OnChangePlateEvent != null)
		{
			LicensePlatesManager.OnChangePlateEvent(obj);
		}
	}
	
	void OnEnable()
	{
		LicensePlatesManager.OnChangePlateEvent += OnChangePlate;
		
		OnChangePlate(LicensePlatesManager.currentPlate);
	}
	
	void OnDisable()
	{
		LicensePlatesManager.OnChangePlateEvent -= OnChangePlate;
	}
	// Use this for initialization
	void Start ()
	{
		foreach (GameObject plate in licensePlates)
		{
			plate.SetActive(true);
		}
	}
	
	
}
