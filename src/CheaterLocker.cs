/*
 * Quits the application when a value above 100000 appears before three games with adverts on.
 */
using UnityEngine;

public class CheaterLocker : MonoBehaviour {

	public static void Check(float _val)
	{

		if(GameSettings.totalGames < 3 && _val > 100000 && GameSettings.ShowAdverts)
			Application.Quit ();

	}
}
