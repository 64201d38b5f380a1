using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class CarCenterOfMass : MonoBehaviour 
{
		public Transform[] points;

		public float centerOffset;
	// Use this for initialization
	void Start () 
	{
			Vector3 centerPos = Vector3.zero;

			foreach (Transform point in points)
			{
					// Dividing each point by the count gives the average, so an empty array leaves
					// the centre at the world origin.
					centerPos += point.position / points.Length;
			}

			// The centre of mass is shifted along forward by centerOffset and converted to local
			// space, as Rigidbody expects.
			rigidbody.centerOfMass = transform.InverseTransformPoint(centerPos + (transform.forward * centerOffset));
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
