/*
 * Keeps a wind particle effect placed relative to this object and switches its emission between a
 * strong and a weak setting.
 */
using UnityEngine;

public class AttachWind : MonoBehaviour
{
			public Transform wind;

			private Vector3 _windLocalPosition;

			void Awake()
			{
					_windLocalPosition = transform.InverseTransformPoint(wind.position);
			}

			public void superWindOn()
			{
					wind.gameObject.particleSystem.emissionRate = 25;
					wind.gameObject.particleSystem.startSpeed = 80;
					wind.gameObject.particleSystem.startColor = new Color(1f, 1f, 1f, 0.75f);
			}

			public void superWindOff()
			{
					wind.gameObject.particleSystem.emissionRate = 5;
					wind.gameObject.particleSystem.startSpeed = 50;
					wind.gameObject.particleSystem.startColor = new Color(1f, 1f, 1f, 35f / 256f);
			}




			void Update()
			{
					// The wind sits at x 0 and height 2.2, with z taken from the offset captured
					// in Awake plus 20, minus this object's height.
					wind.position = ((transform.TransformPoint(_windLocalPosition).z + 20f - transform.position.y) * Vector3.forward) + Vector3.up * 2.2f;
					wind.rotation = Quaternion.Euler(0,-180,0);
			}

}
