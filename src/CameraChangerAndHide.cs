/*
 * Menu button whose touch, Start and Update handlers do nothing.
 */
using UnityEngine;

public class CameraChangerAndHide : MenuButton {
	public Buy toHide;
	public int CameraIndex = 3;

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public override void OnTouch ()
	{
	}
}
