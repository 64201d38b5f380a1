/*
 * Tilts the object 90 degrees on X, spins it about Y and pulses its scale between 0.25 and 0.75 of
 * its start size, on unscaled real time.
 */
using UnityEngine;

public class BlinkStarY : MonoBehaviour {
	
	Vector3 size;
	
	float offset;
	void Start () {
		offset = Random.value;
		size = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		transform.localRotation = Quaternion.Euler (new Vector3 (90f, Time.realtimeSinceStartup * 3.14f * 10 * offset, 0f));
		
		transform.localScale = size * (0.5f + (Mathf.Sin(offset * 10 + Time.realtimeSinceStartup * 3.14f)) /4);
	}
}
