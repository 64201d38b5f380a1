/*
 * Back button for menus and in-game windows. A touch first clears every open store flag and
 * reports a store exit for each one. It then takes exactly one destination, checked in a fixed
 * order: the main menu controller, resuming play, loading the main menu scene, resuming only if
 * the player is alive, and otherwise opening backMenu.
 */
using UnityEngine;

public class BackButton : MenuButtonSWRVE
{
    public GameObject backMenu;
    
    public bool backToGame;

    public bool backToGameIfAlive;

    public bool isExitFromGame;

    public TextMesh btnText;

    public MorePacks.StoreType storeType  = MorePacks.StoreType.GOLD;

    public bool BackFromStore = false;

    void OnEnable()
    {
        // Registration only happens when a GuiManager instance exists, so enabling this before the
        // GUI is set up does not call into a missing manager.
        if (GuiManager.instance)
            GuiManager.instance.SetupBackButton(this);

        if (isExitFromGame)
            btnText.text = "Exit";

    }

    public override void OnTouch()
    {
        base.OnTouch();
        // Each flag is checked on its own, so a single touch can close and report several stores.
        if (MorePacks.instance)
        {
            if (MorePacks.ShopGoldOn) { MorePacks.ShopGoldOn = false; SWRVE_EventsManager.instance.ExitFromStore("gold_store"); }
            if (MorePacks.ShopHealthOn) { MorePacks.ShopHealthOn = false; SWRVE_EventsManager.instance.ExitFromStore("health_store"); }
			if (MorePacks.MoreSmartestDealsOn) { MorePacks.MoreSmartestDealsOn = false; SWRVE_EventsManager.instance.ExitFromStore("smartest_deals"); }
			if (MorePacks.MoreBoosterPacksOn)  { MorePacks.MoreBoosterPacksOn  = false; SWRVE_EventsManager.instance.ExitFromStore("booster_packs"); }
		}

        // In the main menu the touch ends here, so none of the gameplay flags below are looked at,
        // even when they are set.
        if (LevelsManager.IsInMainMenu)
        {
            if (Buy.Hide != null) Buy.Hide();

            MainMenuControler.instance.Back();       
            return;
        }

        if (backToGame)
        {
            GuiManager.instance.ContinueGameplay();
            return;
        }

        if (isExitFromGame)
        {
            Application.LoadLevel(LevelsManager.MainMenuName);
            return;
        }

        // When resuming is not wanted or the player is dead, the touch falls back to opening
        // backMenu.
        if (backToGameIfAlive && PlayerManager.instance.IsAlive)
            GuiManager.instance.ContinueGameplay();
        else
            GuiManager.instance.Back(backMenu);
    }
}
