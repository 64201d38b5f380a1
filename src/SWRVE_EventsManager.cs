/*
 * Every public method funnels into Send, which passes the event name and optional payload to the
 * Swrve SDK only while DebugManager.SWRVE_ON is set; otherwise every call does nothing. Store and
 * video names are built by joining fixed text with the argument, and both product events carry the
 * product id under the key "product".
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the game's named analytics events to Swrve while DebugManager.SWRVE_ON is set.
/// Kept across scenes; later copies remove themselves.
/// </summary>
public class SWRVE_EventsManager : SingletonBehaviour<SWRVE_EventsManager>
{
    void Awake()
    {
        // When another copy is already the instance, this object is destroyed here, so only the
        // first manager ever sends.
        KeepAcrossScenes();
    }

    private void Send(string name, Dictionary<string, string> payload = null)
    {
        if (DebugManager.SWRVE_ON)
        {
            SwrveComponent.Instance.SDK.NamedEvent(name, payload);
        }
    }

    public void UiEvent(string name)
    {
        Send(name);
    }

    /// <summary>
    /// Takes the payload before the name, the reverse of Send's order.
    /// </summary>
    public void UiEventWithPayload(Dictionary<string, string> payload, string name)
    {
        Send(name, payload);
    }

    public void EnterToStore(string store)
    {
        // A store argument of "gold" gives "store.gold.enter"; ExitFromStore builds the matching
        // ".exit" name.
        Send("store." + store + ".enter");
    }

    public void ExitFromStore(string store)
    {
        Send("store." + store + ".exit");
    }

    public void OutOfHealth_WhenPlayer_TryTo_Fix()
    {
        Send("gameplay.out_of_health_when_try_to_fix");
    }

    public void Music(bool on)
    {
        Send(on ? "settings.music.on" : "settings.music.off");
    }

    public void BuyMysteryBox()
    {
        Send("purchase.mystery_box");
    }

    public void Send_Dont_Buy_For()
    {
        Send("purchase.dont_buy_for");
    }

    public void BuyComboPack()
    {
        Send("purchase.combo_pack");
    }

    public void BuyGold()
    {
        Send("purchase.gold");
    }

    public void BuyHealth_HardCurrency(string productId)
    {
        Send("purchase.health", PayloadsAssembler.SimplePayload("product", productId));
    }

    public void CompletePurchase(string productId)
    {
        Send("purchase.complete", PayloadsAssembler.SimplePayload("product", productId));
    }

    public void WatchVideo()
    {
        Send("video.watch");
    }

    public void WatchVideoSpecifed(string reward)
    {
        Send("video.watch." + reward);
    }
}
