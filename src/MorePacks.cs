/*
 * Opens one of four stores, records which one is open in static flags and reports the entry
 * through SWRVE_EventsManager. In the main menu it either opens booster packs or moves the menu
 * camera to the stores, then toggles the matching panels. In a level it opens a GUI window, for
 * gold or health only. Each instance also subscribes to the level menu show and hide events, and
 * takes its menu id from the nearest MenuCamera above it.
 */
using UnityEngine;

public class MorePacks : SingletonBehaviour<MorePacks>
{
    public enum StoreType
    {
        HEALTH,
        GOLD,
        BOOSTER_PACKS,
        SMARTEST_DEALS
    }
    
    public int id;
    public GameObject MoreGold, MoreHealth, MoreSmartestDeals;
    /// <summary>
    /// TurnOnStore sets all four flags together, so exactly one is true after it runs.
    /// </summary>
    public static bool ShopGoldOn = false, ShopHealthOn = false, MoreBoosterPacksOn = false, MoreSmartestDealsOn = false;
    public StoreList goldList;
    public ChangeMenu_ByActive[] back;


    MorePacks()
    {
        // Subscribing in the constructor ties these handlers to the instance; OnDestroy removes
        // them.
        _Menu_LeveL_EventDispatcher.ShowHandler += Show;
        _Menu_LeveL_EventDispatcher.HideHandler += Hide;
    }

    /// <summary>
    /// In a level, booster packs and smartest deals only set the flags and open no window.
    /// </summary>
    private static void TurnOnStore(StoreType type, GameObject previousMenu)
    {
        ShopGoldOn = type == StoreType.GOLD;
        ShopHealthOn = type == StoreType.HEALTH;
        MoreBoosterPacksOn = type == StoreType.BOOSTER_PACKS;
        MoreSmartestDealsOn = type == StoreType.SMARTEST_DEALS;

        if (LevelsManager.IsInMainMenu)
        {
            if (MoreBoosterPacksOn)
            {
                MainMenuControler.instance.BoosterPacks();
            }
            else
                MainMenuControler.instance.ChangeMenuCamera(MainMenuControler.instance.Stores.id);

            // Booster packs have no panel here; the menu controller call above shows them.
            instance.MoreGold.SetActive(ShopGoldOn);
            instance.MoreHealth.SetActive(ShopHealthOn);
            instance.MoreSmartestDeals.SetActive(MoreSmartestDealsOn);
        }
        else
        {
            switch (type)
            {
                case StoreType.GOLD:
                    GuiManager.instance.OpenWindow(GuiManager.instance.moreGold, previousMenu);
                    break;
                case StoreType.HEALTH:
                    GuiManager.instance.OpenWindow(GuiManager.instance.moreHealth, previousMenu);
                    break;
            }
        }
    }

    void Start()
    {
        
    }

    public static void ShowMoreGold(GameObject previousMenu)
    {
        TurnOnStore(StoreType.GOLD, previousMenu);
        SWRVE_EventsManager.instance.EnterToStore("gold_store");
    }

    public static void ShowMoreHealth(GameObject previousMenu)
    {
        TurnOnStore(StoreType.HEALTH, previousMenu);
        SWRVE_EventsManager.instance.EnterToStore("health_store");
    }

    public static void ShowBoosterPacks(GameObject previousMenu)
    {
        TurnOnStore(StoreType.BOOSTER_PACKS, previousMenu);
        SWRVE_EventsManager.instance.EnterToStore("booster_packs");
    }

    public static void ShowSmartestDeals(GameObject previousMenu)
    {
        TurnOnStore(StoreType.SMARTEST_DEALS, previousMenu);
        SWRVE_EventsManager.instance.EnterToStore("smartest_deals");
    }

    /// <summary>
    /// Checks this object, then each parent in turn, and takes the id of the first MenuCamera
    /// found; with none, id keeps its value.
    /// </summary>
    protected void GetIdFromCamera()
    {
        if (GetComponent<MenuCamera>())
        {
            id = GetComponent<MenuCamera>().id;
            return;
        }
        Transform t = transform;
        while (true)
        {
            if (!t.parent)
                return;
            t = t.parent;
            if (t.GetComponent<MenuCamera>())
            {
                id = t.GetComponent<MenuCamera>().id;
                return;
            }
        }
    }

    void Show(int _id)
    {
        if (id != _id)
            return;
    }

    void Hide(int _id)
    {
        if (id != _id)
            return;
    }

    void Awake()
    {
        if (MainMenuControler.instance)
        {
            GetIdFromCamera();
        }
        else
            id = -1000;
    }
    
    void OnDestroy()
    {
        _Menu_LeveL_EventDispatcher.ShowHandler -= Show;
        _Menu_LeveL_EventDispatcher.HideHandler -= Hide;
    }
}
