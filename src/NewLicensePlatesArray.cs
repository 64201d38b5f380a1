/*
 * Shows newly collected license plates one at a time. For each plate it copies this object as a
 * mesh, applies the plate's texture and flips the copy into view, after flipping the previous copy
 * away. OnEnable starts the sequence unless one is already running.
 */
using UnityEngine;
using System.Collections;

public class NewLicensePlatesArray :  SingletonBehaviour<NewLicensePlatesArray>
{
	GameObject NewLicensePlate;

	bool InCorutine;

	Quaternion GoalRotationOnHide = Quaternion.Euler(new Vector3(0,180,0));
	Quaternion GoalRotationOnShow = Quaternion.Euler(new Vector3(90,180,0));

	
	IEnumerator ShowAllCollectedPlates()
	{
		InCorutine = true;

		if(NewLicensePlate != null)
			Destroy(NewLicensePlate);

		// Each plate is taken from the front and removed before it is shown, so plates appear in
		// list order.
		while(LicensePlatesManager.NewLicensePlates.Count > 0)
		{
			Debug.LogWarning("DEQUEUEEEEE" + LicensePlatesManager.NewLicensePlates.Count);
			LicensePlateEntity currentPlate = LicensePlatesManager.NewLicensePlates[0];

			if(NewLicensePlate != null)
			{
				StartCoroutine(Hide());
				yield return new WaitForSeconds(1.0f);
				Destroy(NewLicensePlate);
				
			}

			LicensePlatesManager.NewLicensePlates.Remove(currentPlate);

			NewLicensePlate = Stuff.InstantiateUtilities.CopyObjectAsMeshRenderer(gameObject);
			
			currentPlate.ChangeTexture(NewLicensePlate);
			
			StartCoroutine(Show());


			yield return new WaitForSeconds(1.0f);

		}

		InCorutine = false;

	}

	IEnumerator Show()
	{
		float time = 0.0f;

		while(time < 1.0f)
		{
			// At 4 per second the turn lasts a quarter second, and the square-root curve
			// front-loads the motion.
			time += 4.0f * Time.deltaTime;
			if(NewLicensePlate != null)
			NewLicensePlate.transform.localRotation = Quaternion.Lerp(GoalRotationOnHide, GoalRotationOnShow, Mathf.Pow(time, 0.5f));

			yield return new WaitForEndOfFrame();
		}
	}

	IEnumerator Hide()
	{
		float time = 0.0f;
		
		while(time < 1.0f)
		{
			// Hiding lasts half a second, and the eighth-power curve keeps the plate almost still
			// until near the end.
			time += 2.0f * Time.deltaTime;

			if(NewLicensePlate != null)
			NewLicensePlate.transform.localRotation = Quaternion.Lerp(GoalRotationOnShow,GoalRotationOnHide , Mathf.Pow(time, 8.0f));
			
			yield return new WaitForEndOfFrame();
		}
	}

	void OnEnable()
	{
		if(!InCorutine)
			StartCoroutine(ShowAllCollectedPlates());
	}

	void OnDisable()
	{
		InCorutine = false;
	}

}
