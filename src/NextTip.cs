using UnityEngine;

public class NextTip : MenuButtonSWRVE 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public override void OnTouch()
	{
		TipsList.instance.next();

		// Tips are reported one-based, e.g. index 0 is sent as screen_1.
		extraValue = "screen_" + (TipsList.instance.current + 1).ToString();

		base.OnTouch();
	}
}
