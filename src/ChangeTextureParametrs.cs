/*
 * Sets the main texture's tiling at start from the object's X and Y scale divided by the texture's
 * pixel width and height. It can then normalise the result by one axis or by the larger axis.
 */
using UnityEngine;

public class ChangeTextureParametrs : MonoBehaviour {
	public bool tileY = false;
	public bool tileX = false;
	public bool autoTile = false;

	// Use this for initialization
	void Start () {
		Vector2 scale = transform.localScale.x * Vector2.right + transform.localScale.y * Vector2.up;
				
		scale.x /= renderer.material.GetTexture("_MainTex").width;
		scale.y /= renderer.material.GetTexture("_MainTex").height;


		if (tileX)
			scale /= scale.y;
		
		if (tileY)
			scale /= scale.x;

		// Divides by the larger axis, for example (0.02, 0.01) becomes (1, 0.5); a zero maximum is
		// left unchanged.
		if (autoTile) {
			float norm = Mathf.Max(scale.x , scale.y);
				if (norm != 0)
					scale /= norm;
		}


			renderer.material.SetTextureScale("_MainTex", scale);
	}

	// Update is called once per frame
	void Update () {
	     
	}
}
