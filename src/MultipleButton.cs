/*
 * Forwards one touch to every listed button, in array order.
 */
using UnityEngine;

public class MultipleButton : MenuButton 
{
	
	public MenuButton[] buttons;
	
	public override void OnTouch()
	{
		foreach (MenuButton button in buttons) 
		{
			button.OnTouch();
		}
	}
}
