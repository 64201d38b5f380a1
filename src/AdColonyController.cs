/*
 * Each ad method stores its reward in pendingReward, then asks AdColony for a video in the zone
 * its name maps to. The result callback takes and clears that reward before acting on it. A result
 * that arrives with nothing pending does nothing, so each request grants its reward at most once.
 * A refused request is handled straight away as a failed result.
 */
using System;
using System.Linq;
using UnityEngine;

namespace Ads
{
}

/// <summary>
/// Plays AdColony's rewarded videos. A video watched to its end gives its reward; one that fails
/// opens the failure window in a level and tells the menu through event 11 (10 on success).
/// Kept across scenes; later copies remove themselves.
/// </summary>
public class AdColonyController : SingletonBehaviour<AdColonyController>
{
    public const int RewardSucceeded = 10;
    public const int RewardFailed = 11;

    public int cashReward = 100;

    private Action pendingReward;

    void Awake()
    {
        // When KeepAcrossScenes returns false, AdColony is not configured.
        if (!KeepAcrossScenes())
            return;
        AdColony.Configure(PluginsConfiguration.applicationVersion, PluginsConfiguration.adColonyAppID, PluginsConfiguration.adColonyZones.Values.ToArray());
    }

    void OnEnable()
    {
        AdColony.OnV4VCResult += OnV4VCResult;
    }

    void OnDisable()
    {
        AdColony.OnV4VCResult -= OnV4VCResult;
    }

    public void HealthPackAd()
    {
        Play("healthPack", GiveHealthPack);
    }

    public void FuelUpAd()
    {
        Play("fuelUp", GameSettings.SetOneFreeGas);
    }

    public void CashAd()
    {
        Play("cash", GiveCash);
    }

    public void NitroPackAd()
    {
        Play("nitro", FillNitro);
    }

    private void Play(string zone, Action reward)
    {
        pendingReward = reward;
        // A false return is treated at once as a failed result, with amount 0.
        if (!AdColony.ShowV4VC(false, PluginsConfiguration.adColonyZones[zone]))
        {
            OnV4VCResult(false, zone, 0);
        }
    }

    private void OnV4VCResult(bool success, string name, int amount)
    {
        Action reward = pendingReward;
        pendingReward = null;
        if (reward == null)
            return;

        if (success)
        {
            reward();
            Tell(RewardSucceeded);
        }
        else if (LevelsManager.IsInMainMenu)
        {
            Tell(RewardFailed);
        }
        else
        {
            GuiManager.instance.FilureWindow();
        }
    }

    private static void Tell(int id)
    {
        // Only the main menu hears these ids, and only while a handler is attached; in a level
        // nothing is sent.
        if (LevelsManager.IsInMainMenu && _Menu_LeveL_EventDispatcher.ShowHandler != null)
            _Menu_LeveL_EventDispatcher.ShowHandler(id);
    }

    private void GiveHealthPack()
    {
        GameSettings.health += 1;
        GameSettings.Save();
    }

    private void GiveCash()
    {
        // With the default cashReward of 100, Cash 250 becomes 350 and is saved; the menu total is
        // then refreshed if a dispatcher exists.
        GameSettings.Cash += cashReward;
        GameSettings.Save();
        if (SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance)
            SingletonBehaviour<_Menu_LeveL_EventDispatcher>.instance.UpdateTotal_Score();
    }

    private void FillNitro()
    {
        PlayerManager.instance.Nitro.Fill();
    }
}
