/*
 * Spins the object about Z and pulses its scale between 0.25 and 0.75 of its start size, with a
 * random rate and phase per object.
 */
using UnityEngine;

public class BlikStar : MonoBehaviour {

	Vector3 size;

	float offset;
	void Start () {
		offset = Random.value;
		size = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f,Time.realtimeSinceStartup * 3.14f * 10 * offset));

		transform.localScale = size * (0.5f + (Mathf.Sin(offset * 10 + Time.realtimeSinceStartup * 3.14f)) /4);
	}
}
