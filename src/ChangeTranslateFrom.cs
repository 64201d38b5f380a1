using UnityEngine;

public class ChangeTranslateFrom : MonoBehaviour {

	public GameObject[] source;
	public int r;
	// Use this for initialization
	void Awake () {
		// On odd-numbered totalGames, the object moves to a random source pose. source must be
		// non-empty then.
		r = GameSettings.totalGames % 2;

		if (r == 1) {
			int index = Random.Range(0, source.Length);

			transform.localPosition = source[index].transform.localPosition;
			transform.localRotation = source[index].transform.localRotation;
		}
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
