/*
 * In each physics step, keeps X and Y and sets Z to followPoint's Z plus offset; it does nothing
 * without a followPoint.
 */
using UnityEngine;

public class StaticCamera : MonoBehaviour {
    public Transform followPoint;

    public float offset= 2.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
	    if(followPoint==null)
            return;

        transform.position = new Vector3(transform.position.x, transform.position.y, followPoint.position.z + offset);
	}
}
