/*
 * Touching the button runs a coroutine that hides the buy panel and the toHide objects, calls the
 * car controller's last-valid methods, shows toShow, captures a screenshot, and waits one second.
 * It then asks the Facebook controller to share and reverses both visibility lists.
 */
using UnityEngine;
using System.Collections;

public class ScreenButton : MenuButton 
{
	public GameObject[] toHide;
	public GameObject[] toShow;
	public Buy buyPanel;
	public string screenshotFilename = "someScreenshot.png";
	
	void Start()
	{
	}
	
	IEnumerator MakeScreen()
	{
		if (buyPanel != null)
			buyPanel.OnHide();
		
		foreach (GameObject obj in toHide)
		{
			obj.SetActive(false);
			// The button's own renderer is toggled inside the loop, so it stays visible when
			// toHide is empty.
			renderer.enabled = false;
		}
		MainMenu_CarControler.instance.lastValidCar();
		MainMenu_CarControler.instance.lastValidCarpaint();
		MainMenu_CarControler.instance.LastValidFrontSpoiler();
		MainMenu_CarControler.instance.LastValidRearSpoiler();
		MainMenu_CarControler.instance.lastValidRims();
		
		foreach (GameObject obj in toShow)
			obj.SetActive(true);
	
		// The capture starts here; the wait below delays the share and the restore.
		Application.CaptureScreenshot(screenshotFilename);
		
		// Wait for 1 second for the image part to complete
		yield return new WaitForSeconds(1);
		// Share to Facebook after the complete
		SingletonBehaviour<FacebookController>.instance.CompleteShareImage();
		
		foreach (GameObject obj in toHide)
		{
			obj.SetActive(true);
			renderer.enabled = true;
		}
		
		foreach (GameObject obj in toShow)
			obj.SetActive(false);
	}
	
	public override void OnTouch ()
	{
		StartCoroutine(MakeScreen());
	}
}
