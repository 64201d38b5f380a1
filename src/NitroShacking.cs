using UnityEngine;

public class NitroShacking : MonoBehaviour {

    Vector3 scale;
	// Use this for initialization
	void Start () 
	{
        scale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Jitters the pitch by up to ±1 degree each frame.
        transform.localRotation = Quaternion.Euler(new Vector3((Random.value - 0.5f) * 2f, 0f, 0f));
        // The scale oscillates ±10% around the value captured in Start.
        transform.localScale = (1f + (Mathf.Sin(Time.time * 60f) / 10f)) * scale;
	}
}
