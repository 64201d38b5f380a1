/*
 * Builds the main menu scene in code through Make. It creates the menu controller and services,
 * the license plate list, one view camera with six menu positions, and each position's content.
 * Cam lays the positions out 20 apart along x and registers each with MainMenuCameraManager, and
 * Build stores each in a MainMenuControler field. Helpers return what later steps need: Home the
 * screenshot button, Notifications the score summary that takes the new-plates window, and Stores
 * the buy panel that Build hands to that screenshot button.
 */
using UnityEngine;

/// <summary>
/// The main menu: one camera moving between menu positions, each a MenuCamera whose children are
/// that menu's content, with the notification windows, the stores and the services.
/// </summary>
public static class MenuScene
{
    public static void Build()
    {
        // The controller is made first so that each menu position below can be stored in its
        // fields.
        MainMenuControler menu = Make.Add<MainMenuControler>("MainMenuControler");
        Scenes.Services();
        // These five service components share one root object named Services.
        GameObject services = Make.Obj("Services");
        services.AddComponent<GameServiceMgr>();
        services.AddComponent<FacebookController>();
        services.AddComponent<chartboostMgr>();
        services.AddComponent<UpsightController>();
        services.AddComponent<CheaterLocker>();
        Scenes.Music(false);

        LicensePlatesManager plates = Make.Add<LicensePlatesManager>("LicensePlatesManager");
        // There are four plates, one per LicensePlateEnum value used here, each with a blank 128
        // by 64 texture from Plate.
        plates.plates = new[] { Plate("STD-001", LicensePlateEnum.STANDARD), Plate("SPT-002", LicensePlateEnum.SPORT), Plate("MSC-003", LicensePlateEnum.MUSCLE), Plate("SUP-004", LicensePlateEnum.SUPER) };
        // The special offer notice starts inactive.
        menu.specialOfferNotify = Make.Hidden("SpecialOffer");

        // The view starts at (0, 2, -10), the spot Cam gives the first position it registers.
        GameObject view = Make.Obj("Menu Camera", null, 0f, 2f, -10f);
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
        MainMenuCameraManager cameras = view.AddComponent<MainMenuCameraManager>();
        cameras.camera = view.transform;
        menu.MainMenu = cameras.MainMenu = Cam("MainMenu", "ui.main_menu", cameras);
        // Both offsets take the view's start only after MainMenu has been registered.
        cameras.currentOffset = cameras.currentActiveOffset = view.transform.position;
        menu.CameraNotification = Cam("Notifications", "ui.notifications", cameras);
        menu.Stores = Cam("Stores", "ui.stores", cameras);
        menu.NeedMoreCashCamera = Cam("NeedMoreCash", "ui.need_more_cash", cameras);
        menu.MysteryBoxCamera = Cam("MysteryBox", "ui.mystery_box", cameras);
        menu.BoosterPacksCamera = Cam("BoosterPacks", "ui.booster_packs", cameras);
        // Home returns the screenshot button, whose buyPanel is filled in once Stores has built
        // the panel.
        ScreenButton screenshot = Home(menu.MainMenu.gameObject);
        // The new-plates window is hidden inside the score summary that Notifications returns.
        plates.newPlatesWindow = Make.Hidden("NewPlates", Notifications(menu.CameraNotification.gameObject));
        plates.newPlatesWindow.AddComponent<MeshRenderer>();
        plates.newPlatesWindow.AddComponent<NewLicensePlatesArray>();
        screenshot.buyPanel = Stores(menu.Stores.gameObject);
        // Mystery box and booster pack products go straight onto their positions, with no
        // StoreList or arrows.
        Make.Products(menu.MysteryBoxCamera.gameObject, "MysteryBox");
        Make.Products(menu.BoosterPacksCamera.gameObject, "BoosterPacks");
    }

    static LicensePlateEntity Plate(string name, LicensePlateEnum type)
    {
        LicensePlateEntity plate = new LicensePlateEntity();
        plate.name = name;
        plate.type = type;
        plate.texture = new Texture2D(128, 64);
        return plate;
    }

    /// <summary>
    /// A menu position; the menus reached from others get a BACK button.
    /// </summary>
    static MenuCamera Cam(string name, string swrveEvent, MainMenuCameraManager cameras)
    {
        // Positions are laid out by the list's count before adding. If the list starts empty,
        // MainMenu lands at x 0, Notifications at 20, Stores at 40, NeedMoreCash at 60, MysteryBox
        // at 80 and BoosterPacks at 100.
        GameObject cam = Make.Obj(name, null, 20f * cameras.cameras.Count, 2f, -10f);
        cam.AddComponent<Camera>();
        MenuCamera menu = cam.AddComponent<MenuCamera>();
        menu.SWRVE_EventName = swrveEvent;
        cameras.cameras.Add(menu);
        // After adding, a count above 2 means the third position or later. From an empty start,
        // Stores, NeedMoreCash, MysteryBox and BoosterPacks get BACK, while MainMenu and
        // Notifications do not.
        if (cameras.cameras.Count > 2)
        {
            Make.Button<BackButton>("BACK", cam);
        }
        return menu;
    }

    static ScreenButton Home(GameObject main)
    {
        MainMenu_CarControler garage = Make.Add<MainMenu_CarControler>("Garage", main);
        // The showcase car comes from LevelScene.Car under the main position at x 0. It gets no
        // Rigidbody, box or movement, unlike the player's car.
        Parametrs car = LevelScene.Car("ShowcaseCar", main, 0f);
        garage.currentCarObject = car.gameObject;
        garage.cars = new[] { car.gameObject };
        // Each customisable part gets two placeholder choices from Parts, all children of the
        // showcase car.
        garage.carpaints = Parts("Paint", car.gameObject);
        garage.frontSpoilers = Parts("FrontSpoiler", car.gameObject);
        garage.rearSpoilers = Parts("RearSpoiler", car.gameObject);
        garage.rims = Parts("Rims", car.gameObject);
        // Two pose points, 2 to the left and 2 to the right of the garage, feed
        // ChangeTranslateFrom on the car.
        car.gameObject.AddComponent<ChangeTranslateFrom>().source = new[] { Make.Obj("PoseLeft", garage.gameObject, -2f, 0f, 1f), Make.Obj("PoseRight", garage.gameObject, 2f, 0f, 1f) };

        GameObject background = Make.Obj("Background", main, 0f, 0f, 30f);
        Make.Obj("Day", background);
        Make.Obj("Dusk", background);
        Make.Obj("Night", background);
        // RandomList gets the three backgrounds as children.
        background.AddComponent<RandomList>();

        // The tips sit 2 below the main position's origin. NEXT TIP carries its own event name.
        TipsList tips = Make.Add<TipsList>("Tips", main, 0f, -2f);
        tips.tips = new[]
        {
            Make.Text("Tip1", tips.gameObject, "Mind the trucks").gameObject,
            Make.Text("Tip2", tips.gameObject, "Nitro scores more").gameObject,
            Make.Text("Tip3", tips.gameObject, "HP repairs the car").gameObject
        };
        Make.Button<NextTip>("NEXT TIP", main).SWRVE_NamedEvent = "ui.tips.next";

        // MUSIC is a switch with On and Off children, and the MusicONOFF on the same object holds
        // the switch.
        ButtonSwitcher music = Make.Button<ButtonSwitcher>("MUSIC", main);
        music.on = Make.Obj("On", music.gameObject);
        music.off = Make.Obj("Off", music.gameObject);
        music.gameObject.AddComponent<MusicONOFF>().button = music;

        TwitterShare tweet = Make.Button<TwitterShare>("TWEET", main);
        ScreenButton screenshot = Make.Button<ScreenButton>("SCREENSHOT", main);
        screenshot.gameObject.AddComponent<MeshRenderer>();
        // The screenshot button holds the tips as the object to hide and a hidden Logo child as
        // the one to show.
        screenshot.toHide = new[] { tips.gameObject };
        screenshot.toShow = new[] { Make.Hidden("Logo", screenshot.gameObject) };
        Make.Button<MultipleButton>("SHARE", main).buttons = new MenuButton[] { screenshot, tweet };
        Make.Button<ChangePlatePosesionDebug>("PLATE DEBUG", main);

        GameObject health = Make.Obj("Health", main, -4f, 2f);
        // Each text gets a RatingListener, and only the second sets Show to false.
        Make.Text("HEALTH PACKS", health, "You have health packs").gameObject.AddComponent<RatingListener>();
        Make.Text("NO HEALTH", health, "Out of health packs").gameObject.AddComponent<RatingListener>().Show = false;

        // Each store lambda passes main, the position it sits on, to MorePacks when touched.
        Make.Button("GOLD STORE", main, () => MorePacks.ShowMoreGold(main));
        Make.Button("HEALTH STORE", main, () => MorePacks.ShowMoreHealth(main));
        Make.Button("SMARTEST DEALS", main, () => MorePacks.ShowSmartestDeals(main));
        Make.Button("BOOSTER PACKS", main, () => MorePacks.ShowBoosterPacks(main));
        Make.Button("MYSTERY BOX", main, () => MainMenuControler.instance.MysteryBox());
        return screenshot;
    }

    /// <summary>
    /// Two choices of a showcase part: the saved one is put back before a screenshot.
    /// </summary>
    static GameObject[] Parts(string name, GameObject car)
    {
        // The names end in 0 and 1, e.g. Paint0 and Paint1.
        return new[] { Make.Art(name + "0", car).gameObject, Make.Art(name + "1", car).gameObject };
    }

    /// <summary>
    /// The notification windows, in one holder so that showing the menu shows only the one queued
    /// first; returns the score summary, where new plates are shown.
    /// </summary>
    static GameObject Notifications(GameObject menu)
    {
        // Every window sits in the Windows holder under the notifications position, while the
        // Notification component itself is a scene root.
        GameObject windows = Make.Obj("Windows", menu);
        Notification notes = Make.Add<Notification>("Notification");
        notes.Records = Note("Records", windows, "NEW RECORD!");
        // Child 0 is the Title text, because Note adds the title before the NEXT button.
        notes.Records.transform.GetChild(0).gameObject.AddComponent<Pulse>();
        Make.Obj("Star", notes.Records, -2f, 1f).AddComponent<BlikStar>();
        Make.Obj("StarY", notes.Records, 2f, 1f).AddComponent<BlinkStarY>();
        notes.CashRewardForFacebook = Note("CashRewardForFacebook", windows, "Like us for cash");
        notes.MoreGames = Note("MoreGames", windows, "More games");

        // The cash video window is built by hand instead of with Note. It offers WATCH VIDEO for
        // CASH and NO THANKS where the other windows have NEXT.
        notes.CashRewardForVideo = Make.Hidden("CashRewardForVideo", windows);
        Make.Text("Title", notes.CashRewardForVideo, "Watch a video for cash");
        WatchVideo watch = Make.Button<WatchVideo>("WATCH VIDEO", notes.CashRewardForVideo);
        watch.type = WatchVideoButton.CASH;
        Make.Button<NextNotificationButton>("NO THANKS", notes.CashRewardForVideo).videoAnulledButton = true;
        CashRewardPanelInMenu panel = notes.CashRewardForVideo.AddComponent<CashRewardPanelInMenu>();
        panel.toshow = watch;
        // succes comes from Make.Add rather than Make.Button, so it has no label. onFaiulure is a
        // full hidden Note nested inside this window.
        panel.succes = Make.Add<NextNotificationButton>("Watched", notes.CashRewardForVideo);
        panel.onFaiulure = Note("VideoFailed", notes.CashRewardForVideo, "No video now");

        notes.ScoreSummaryScreen = Note("ScoreSummaryScreen", windows, "Score");
        // NotificationScore's texts start empty, and the record and share screens are plain
        // children.
        NotificationScore score = notes.ScoreSummaryScreen.AddComponent<NotificationScore>();
        score.cash = Make.Text("Cash", notes.ScoreSummaryScreen, "");
        score.freeCash = Make.Text("FreeCash", notes.ScoreSummaryScreen, "");
        score.Record_screen = Make.Obj("RecordScreen", notes.ScoreSummaryScreen);
        score.Share_screen = Make.Obj("ShareScreen", notes.ScoreSummaryScreen);

        // Only HpReward sets health on its Reward.
        notes.HpReward = RewardNote("HpReward", windows, "Health packs for you", true);
        notes.CashReward = RewardNote("CashReward", windows, "Cash for you", false);
        notes.DailyBonus = RewardNote("DailyBonus", windows, "Daily bonus", false);
        return notes.ScoreSummaryScreen;
    }

    /// <summary>
    /// A notification window, hidden until shown, with its title and the NEXT button that goes on
    /// to the next one.
    /// </summary>
    static GameObject Note(string name, GameObject parent, string title)
    {
        // The title is always the first child, which Notifications relies on for Records.
        GameObject note = Make.Hidden(name, parent);
        Make.Text("Title", note, title);
        Make.Button<NextNotificationButton>("NEXT", note);
        return note;
    }

    static GameObject RewardNote(string name, GameObject parent, string title, bool health)
    {
        GameObject note = Note(name, parent, title);
        Reward reward = note.AddComponent<Reward>();
        reward.health = health;
        reward.amountText = Make.Text("Amount", note, "");
        return note;
    }

    /// <summary>
    /// The store panels, in one holder so that showing the stores shows only the panel MorePacks
    /// opened; returns the buy panel.
    /// </summary>
    static Buy Stores(GameObject cam)
    {
        // MorePacks sits on the Stores position and gets three panels in one holder.
        MorePacks packs = cam.AddComponent<MorePacks>();
        GameObject panels = Make.Obj("Panels", cam);
        packs.MoreGold = Store("MoreGold", panels);
        packs.MoreHealth = Store("MoreHealth", panels);
        packs.MoreSmartestDeals = Store("MoreSmartestDeals", panels);
        // Child 0 of MoreGold is its List, because Store adds the list first, so goldList is that
        // StoreList.
        packs.goldList = packs.MoreGold.transform.GetChild(0).GetComponent<StoreList>();
        packs.MoreGold.AddComponent<OnDisableStoreEvent>();
        Buy buy = Make.Add<Buy>("BuyPanel", cam);
        // MORE DEALS holds the buy panel in toHide.
        Make.Button<CameraChangerAndHide>("MORE DEALS", cam).toHide = buy;
        return buy;
    }

    /// <summary>
    /// A store panel, hidden until MorePacks opens it: a scrolled list of shop buttons with UP and
    /// DOWN arrows.
    /// </summary>
    static GameObject Store(string name, GameObject panels)
    {
        GameObject store = Make.Hidden(name, panels);
        StoreList list = Make.Add<StoreList>("List", store);
        // The panel's name is also the store name. MoreSmartestDeals lists products with
        // DoubleCoin above 0 and no mystery amount, MoreGold those with gold but no health, and
        // MoreHealth those with none of mystery, doubles or gold.
        list.entries = Make.Products(list.gameObject, name);
        Make.Button<ArrowListStore>("UP", store).storeList = list;
        // DOWN sets up to false, while UP keeps its default.
        ArrowListStore down = Make.Button<ArrowListStore>("DOWN", store);
        down.storeList = list;
        down.up = false;
        return store;
    }
}
