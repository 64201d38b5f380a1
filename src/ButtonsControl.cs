/*
 * On-screen control button whose type chooses the touch action: steering through
 * ControllerManager, boost, using a health pack, or adding damage in debug. Left and right swap
 * when the shared static inverseControl flag is set. Buttons hide themselves when
 * GameSettings.swipe is 1, and debug-only buttons are destroyed outside debug mode.
 */
using UnityEngine;

public class ButtonsControl : MenuButton
{
	public static bool inverseControl = false;

    public ButtonControlType _controlButtonType;
	
    void Start()
    {
		// Every button's Start clears the shared flag, so an inversion set earlier is dropped once
		// the buttons start.
		inverseControl = false;
		

		if (GameSettings.swipe == 1)
			gameObject.SetActive (false);

        if(_controlButtonType == ButtonControlType.KILL_ON_DEBUG)
            if(!DebugManager.instance.debug_mode)
                Destroy(gameObject);
   
	}

	public override void OnTouch ()
	{
		switch(_controlButtonType)
		{
		case ButtonControlType.LEFT:
			if(!inverseControl)
				ControllerManager.instance.Left();
			else
				ControllerManager.instance.Right();
			break;
		case ButtonControlType.RIGHT:
			if(!inverseControl)
				ControllerManager.instance.Right();
			else
				ControllerManager.instance.Left();
			break;
		case ButtonControlType.BOOST:
			Nitro();
			break;
		case ButtonControlType.HP:
			Health();
			break;
        case ButtonControlType.KILL_ON_DEBUG:
            PlayerManager.instance.damage += 666;
            break;
		}
	}

	private void Nitro()
	{
		// While turbo is locked the touch sends Down instead of Up. With empty nitro it only shows
		// the out-of-nitro notice, and only while the player is alive.
		if (PlayerManager.instance.carMovement.turboLocked) {
			ControllerManager.instance.Down ();
			return;
		}
		
		if(PlayerManager.instance.Nitro.isEmpty)
		{
			OnEmptyNitro();
			return;
		}
		ControllerManager.instance.Up ();
	}

	void OnEmptyNitro()
	{

		if (!PlayerManager.instance.killed) {
            GuiManager.instance.NitroOut ();
		}
	}

	void Health()
	{
		if(!SingletonBehaviour<PlayerManager>.instance.killed)
		{
			if(GameSettings.health >= 1) {
				
				// A pack is spent only for damage above 0.001. Damage is then set below zero, for
				// example -1.05 / 2 = -0.525 with resistance 2.
				if(SingletonBehaviour<PlayerManager>.instance.damage > 0.001f)
				{
					GameSettings.health -= 1;

                    SingletonBehaviour<PlayerManager>.instance.damage = -1.05f / PlayerManager.instance._parametrs.damageResistance;

					Achievements.checkAndSet(8);
				}
			}else
            {
                // With no packs left, the touch reports the event, pauses the game and opens the
                // health pack window.
                SWRVE_EventsManager.instance.OutOfHealth_WhenPlayer_TryTo_Fix();

				GuiManager.FastPause();
				GuiManager.instance.OpenWindow(GuiManager.instance.healtPackUp, null);
			}
		}
	
	}
}
