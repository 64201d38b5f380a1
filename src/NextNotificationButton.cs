/*
 * Advances the notification queue on touch, first incrementing GameSettings.videosAnnuled when
 * videoAnulledButton is set.
 */
using UnityEngine;

public class NextNotificationButton : MenuButton 
{
    public bool videoAnulledButton;

	public override void OnTouch()
	{
        if (videoAnulledButton)
        {
            GameSettings.videosAnnuled++;
        }
		Notification.instance.Dequeue();
	}
}
