/*
 * Windows are queued with Enqueue. ShowNotifications switches to the notification camera and shows
 * the head of the queue. Dequeue hides and drops the head, then shows the next window, or loads
 * the default menu once the queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A queue of notification windows shown one at a time on the notification menu; the first
/// queued stays shown until Dequeue.
/// </summary>
public class Notification : SingletonBehaviour<Notification>
{
    public GameObject Records;
    public GameObject CashRewardForVideo;
    public GameObject CashRewardForFacebook;
    public GameObject MoreGames;
    public GameObject ScoreSummaryScreen;
    public GameObject HpReward;
    public GameObject CashReward;
    public GameObject DailyBonus;

    private readonly Queue<GameObject> queue = new Queue<GameObject>();

    public void Enqueue(GameObject window)
    {
        queue.Enqueue(window);
    }

    public void ShowNotifications()
    {
        // With nothing queued, the menu camera is left as it is.
        if (queue.Count == 0)
            return;

        MainMenuControler.instance.LoadNotificationCamera();
        ShowFirst();
    }

    public void Dequeue()
    {
        // Called on an empty queue, Dequeue goes straight to loading the default menu.
        if (queue.Count > 0)
            queue.Dequeue().SetActive(false);

        if (queue.Count > 0)
            ShowFirst();
        else
            MainMenuControler.instance.LoadDefaultMenu();
    }

    private void ShowFirst()
    {
        GameObject shown = queue.Peek();
        // Only these eight fields are toggled, so a queued window that is none of them stays as it
        // was and every listed window is hidden.
        foreach (GameObject window in new GameObject[] { Records, CashRewardForVideo, CashRewardForFacebook, MoreGames, ScoreSummaryScreen, HpReward, CashReward, DailyBonus })
        {
            // Unassigned fields are skipped.
            if (window)
                window.SetActive(window == shown);
        }
    }
}
