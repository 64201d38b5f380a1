using UnityEngine;

public class Pulse2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Uses the global Time.time, so every instance pulses in phase and the pulse never
		// restarts. It alternates about once per second between opaque red and transparent black
		// on the shader's _TintColor.
		renderer.material.SetColor("_TintColor",Color.Lerp(new Color (1.0f, 0.0f, 0.0f, 1.0f),new Color (0.0f, 0.0f, 0.0f, 0.0f),(1.0f+Mathf.Sin((2.0f * Time.time) * 3.14f))/2));
	
	}
}
