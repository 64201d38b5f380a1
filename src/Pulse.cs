using UnityEngine;

/// <summary>
/// Fades a TextMesh between opaque white and transparent white.
/// </summary>
public class Pulse : MonoBehaviour {
	TextMesh text;
	float time;
	// Use this for initialization
	void Start () {
		text = this.GetComponent<TextMesh>();
	}
	void OnEnable () {
		// Resets the phase on each enable, so the pulse always restarts at half alpha (sin 0 gives
		// a lerp factor of 0.5).
		time = 0.0f;
	}
	// Update is called once per frame
	void Update () {
	
		time += Time.deltaTime;
		// The factor (1+sin(2·3.14·t))/2 stays in [0,1] with a period of about one second. At
		// t=0.25 it is about 1, which gives fully transparent text.
		text.color = Color.Lerp(Color.white, new Color(1.0f,1.0f,1.0f,0.0f), (1.0f+Mathf.Sin((2.0f * time) * 3.14f))/2);
	}
}
