/*
 * Debug-only button that flips the possession of a random license plate; outside debug mode it is
 * destroyed at start.
 */
using UnityEngine;

public class ChangePlatePosesionDebug : MenuButton {
	private LicensePlateEntity randomPlate;
	
	void Start()
	{
		if (!DebugManager.instance.debug_mode) 
			Destroy (gameObject);
	}
	
	public override void OnTouch ()
	{
		// Integer Random.Range excludes Count, so the index stays inside the list.
		LicensePlateEntity plate= LicensePlatesManager.ListOfLicensePlates[ Random.Range(0,LicensePlatesManager.ListOfLicensePlates.Count)];
		
		plate.SetPossesion(!plate.acces);
	}

	void Update () {
	
	}
}
