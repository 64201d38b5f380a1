using UnityEngine;

public class Priority : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Queue 4001 draws after Unity's Overlay queue (4000), so this renderer draws over all
		// standard queues.
		renderer.material.renderQueue = 4001;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
