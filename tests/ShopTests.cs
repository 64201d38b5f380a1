/*
 * Each test starts a new install through Play (Menu, Fresh, Level, or AfterAGame below), steps
 * frames with Host and touches objects by name. It then checks GameSettings, PlayerPrefs, the
 * SwrveSDK.Sent and MATBinding.Sent records, and console output captured by Play.Log. Fresh must
 * run before Host.Start so that values a test sets, such as GameSettings.summary, are in place
 * when the menu scene starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Shop;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Test 150 shows this dictionary holds the same entry objects as the default tier-3
    /// dictionary, not copies.
    /// </summary>
    static Dictionary<string, ShopEntry> Catalogue { get { return ShopDictionaries.shopDictionary_ForCurrentVersion; } }

    [Fact]
    public void StoreButtonsShowCataloguePricesAndATouchAsksTheUnpaidStore()
    {
        Play.Menu();
        int shown = 0, cash = GameSettings.Cash, packs = Keys.Count();
        foreach (Action open in new Action[] { () => MorePacks.ShowMoreGold(null), () => MorePacks.ShowMoreHealth(null), () => MorePacks.ShowSmartestDeals(null), () => MorePacks.ShowBoosterPacks(null), MainMenuControler.instance.MysteryBox })
        {
            // Each panel is opened and then given a frame, so its ShopButton objects exist before
            // FindObjectsOfType runs.
            open();
            Host.Step();
            foreach (ShopButton b in UnityEngine.Object.FindObjectsOfType<ShopButton>())
            {
                // A button whose remoteName is not in the catalogue throws KeyNotFoundException
                // here and fails the test.
                Assert.Equal(Catalogue[b.shopItem.remoteName].price.dolar, b.priceText.text);
                shown++;
            }
        }
        Assert.True(shown >= 12, shown + " buttons");
        // No purchase was recorded with GoogleIAB.RecordPurchaseForTest, so touching "mb" logs a
        // failure and grants nothing.
        Assert.Contains("Purchase failed", Play.Log(() => Host.Touch("mb")));
        Assert.Equal(cash, GameSettings.Cash);
        Assert.Equal(packs, Keys.Count());
        Assert.False(GameSettings.IsPaidUser);
    }

    [Fact]
    public void CatalogueHoldsEveryProductOfBothFilesEachWithAPrice()
    {
        string[] ids = { "FO.1", "FO.2", "FO.3", "FO.4", "FO.5", "FO.6", "double_1", "mb", "smart_deal", "hp_1", "hp_2", "hp_3",
            "v1_pocket_change", "v1_gold_stack", "v1_trunk_full_of_gold", "v1_gold_safe", "v1_gold_trailer", "v1_gold_vault" };
        // Both sides are sorted, so dictionary order does not matter, but any missing or extra id
        // fails.
        Assert.Equal(ids.OrderBy(i => i), Catalogue.Keys.OrderBy(i => i));
        // Assert.Same checks reference identity, not equal contents.
        Assert.Same(ShopDictionaries.shopDictionary_Default_Tier3["FO.5"], Catalogue["FO.5"]);
        Assert.All(Catalogue.Values, e => Assert.True(e.price.dolar_d > 0));
    }

    [Fact]
    public void ConsumedProductsGrantGoldPacksMysteryBoxAndDoubleCoinAndAnUnknownIdNothing()
    {
        Play.Menu();
        int cash = GameSettings.Cash, packs = Keys.Count();
        Parametrs car = MainMenu_CarControler.instance.currentCarObject.GetComponent<Parametrs>();
        Assert.False(car.likeASirON.activeSelf || car.toothON.activeSelf);
        // Record.Exception swallows anything the unknown id throws, so only the unchanged state
        // below is checked.
        Record.Exception(() => ShopController.instance.DebugConsume("v2_unknown"));
        Assert.Equal(cash, GameSettings.Cash);
        Assert.Equal(packs, Keys.Count());
        Assert.False(GameSettings.IsPaidUser);
        ShopController.instance.DebugConsume("smart_deal");
        // smart_deal adds exactly 100000 cash, 15 packs and the double-coin flag, and shows both
        // car accessories.
        Assert.Equal(cash + 100000, GameSettings.Cash);
        // The new cash is already written to PlayerPrefs, not only held in GameSettings.
        Assert.Equal(cash + 100000, PlayerPrefs.GetInt("Cash", 0));
        Assert.Equal(packs + 15, Keys.Count());
        Assert.Equal(1, GameSettings.doublePack);
        Assert.True(car.likeASirON.activeSelf && car.toothON.activeSelf);
        foreach (string key in new[] { "phantom", "likeASir", "likeASirON", "tooth", "toothON", "doublePack", "IsPaidUser" })
            Assert.Equal(1, PlayerPrefs.GetInt(key, 0));
        Assert.Contains("currency_given gold 100000", SwrveSDK.Sent);
        Assert.Contains("event purchase.mystery_box", SwrveSDK.Sent);
        // The v1 gold products' keys are health packs.
        foreach (string id in new[] { "v1_gold_safe", "v1_gold_trailer", "v1_gold_vault" })
            ShopController.instance.DebugConsume(id);
        // smart_deal gave 15, so the three v1 products add 140 packs between them: 15 + 140 = 155.
        Assert.Equal(packs + 155, Keys.Count());
        // The pack count is mirrored in this pref, so the two numbers must agree.
        Assert.Equal(packs + 155, PlayerPrefs.GetInt("HJKLOKJHMK", 0));
    }

    [Fact]
    public void PurchasesLeftOverOrTouchedAreConsumedOnceAndReportTheInventoryPrice()
    {
        Play.Fresh();
        // The purchase is recorded before Host.Start, so it is left over from an earlier session
        // and must be consumed during start-up.
        GoogleIAB.RecordPurchaseForTest("hp_2", 2.49);
        Host.Start();
        Host.Step();
        Assert.Contains(SwrveSDK.Sent, s => s.StartsWith("event purchase.health"));
        Assert.True(GameSettings.IsPaidUser);
        MorePacks.ShowMoreHealth(null);
        Host.Step();
        // The button shows the inventory price as "$2.49".
        Assert.Equal("$2.49", Play.Get<TextMesh>("hp_2").text);
        GoogleIAB.RecordPurchaseForTest("hp_2", 2.49);
        int packs = Keys.Count();
        Host.Touch("hp_2");
        // The second touch finds no purchase left to consume, so only one grant of 20 packs is
        // counted.
        Host.Touch("hp_2");
        Assert.Equal(packs + 20, Keys.Count());
        Assert.Equal(packs + 20, PlayerPrefs.GetInt("HJKLOKJHMK", 0));
        // Assert.Single requires exactly one matching entry across the whole test. The leftover
        // purchase at start-up and the touched one together must yield only this one report.
        Assert.Single(SwrveSDK.Sent, "iap hp_2 2.49 USD");
        Assert.Single(MATBinding.Sent, "932896994 hp_2 2.49 USD [hp_2,1,$2.49,2490000]");
    }

    [Fact]
    public void CashVideoAfterAGamePaysAndGoesOn()
    {
        // With summary set, the menu opens on the score summary that holds WATCH VIDEO.
        AfterAGame();
        int cash = GameSettings.Cash;
        string log = Play.Log(() => Assert.True(Host.Touch("WATCH VIDEO")));
        // Exactly one Advertisement.Show line shows that one touch plays one ad.
        Assert.Single(log.Split('\n'), line => line.StartsWith("Advertisement.Show"));
        // The cash video pays 100.
        Assert.Equal(cash + 100, GameSettings.Cash);
        Assert.Contains("event video.watch.cash", SwrveSDK.Sent);
        Assert.False(Notification.instance.CashRewardForVideo.activeSelf);
        // After paying, the reward panel closes and the summary stays open.
        Assert.True(Notification.instance.ScoreSummaryScreen.activeSelf);
    }

    [Fact]
    public void NoVideoInTheMenuShowsTheFailurePanel()
    {
        AfterAGame();
        // Fresh sets video availability back to true for every test, so it is turned off here
        // after start-up.
        AdColony.SetVideoAvailableForTest(false);
        int cash = GameSettings.Cash;
        Assert.True(Host.Touch("WATCH VIDEO"));
        Assert.Equal(cash, GameSettings.Cash);
        Assert.NotNull(GameObject.Find("VideoFailed"));
        // The failure panel takes the place of the watch button.
        Assert.Null(GameObject.Find("WATCH VIDEO"));
    }

    [Fact]
    public void EachVideoInALevelGivesItsRewardOrOpensTheFailureWindow()
    {
        Play.Level(Level.ScenarioType.Normal);
        GuiManager gui = GuiManager.instance;
        int packs = GameSettings.health;
        Watch(gui.healtPackUp);
        Assert.Equal(packs + 1, GameSettings.health);
        // Gas is zeroed first, so the reward's value of 1 is visible.
        PlayerPrefs.SetInt("gas", 0);
        Watch(gui.GasFill.gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("gas", 0));
        // Nitro is emptied first, so a refill shows as not empty.
        PlayerManager.instance.Nitro.clearNitro();
        Watch(gui.nitro);
        Assert.False(PlayerManager.instance.Nitro.isEmpty);
        Watch(gui.shield);
        Assert.Contains("event video.watch.shield", SwrveSDK.Sent);
        AdColony.SetVideoAvailableForTest(false);
        Watch(gui.healtPackUp);
        // With no video, health stays at packs + 1 from the first watch, and the failure window
        // opens instead.
        Assert.Equal(packs + 1, GameSettings.health);
        Assert.True(gui.earnVideoFailure.activeSelf);
    }

    [Fact]
    public void ShareTweetsAndPostsTheScreenshot()
    {
        Play.Menu();
        MainMenuControler.instance.LoadDefaultMenu();
        Host.Step();
        // The file is deleted first, so the length read at 263 can only come from a screenshot
        // written during this run. Without that screenshot, FileInfo.Length throws.
        File.Delete("someScreenshot.png");
        string log = Play.Log(() => Host.Touch("SHARE"));
        // The tweet opens at once on touch, while Tips is hidden and Logo shown for the capture.
        Assert.Contains("Application.OpenURL https://twitter.com/intent/tweet?text=Hey+I", log);
        Assert.Null(GameObject.Find("Tips"));
        Assert.NotNull(GameObject.Find("Logo"));
        // After 1.1 seconds the screenshot is posted, the post fails because no one is logged in,
        // and Tips and Logo are switched back.
        log = Play.Log(() => Host.Run(1.1f));
        Assert.Contains("FB.PostImage(" + new FileInfo("someScreenshot.png").Length + " bytes)", log);
        Assert.Contains("share failed => not logged in", log);
        Assert.NotNull(GameObject.Find("Tips"));
        Assert.Null(GameObject.Find("Logo"));
    }

    [Fact]
    public void AdServicesStartAnswerResumeAndTheSmashReachesChartboost()
    {
        string log = Play.Log(AfterAGame);
        foreach (string call in new[] { "Chartboost.init", "Chartboost.cacheInterstitial(Default)", "Chartboost.cacheMoreApps()", "Upsight.init", "Upsight.requestAppOpen()", "Advertisement.Initialize",
            "Chartboost: didFailToCacheInterstitialEvent: Default", "Chartboost: didFailToCacheMoreAppsEvent" })
            Assert.Contains(call, log);
        // An app-open request is made on resume only, not on pause.
        Assert.DoesNotContain("Upsight.requestAppOpen()", Play.Log(() => Host.Pause(true)));
        Assert.Contains("Upsight.requestAppOpen()", Play.Log(() => Host.Pause(false)));
        Play.Level(Level.ScenarioType.Normal);
        Assert.Contains("Chartboost.showInterstitial(Default)", Play.Log(GuiManager.instance.EndGameMenu));
    }

    [Fact]
    public void MenuEffectsTwinklePulseAndPickAPose()
    {
        Play.Fresh();
        // A record score with these values makes the menu open on the Records screen with its
        // stars.
        GameSettings.summary = GameSettings.isScoreRecord = true;
        GameSettings.totalGames = 3;
        GameSettings.leaderBoard_score[0] = 500;
        Host.Start();
        // Half a second runs before sampling, and 0.2 seconds more before comparing, so animated
        // values must have moved.
        Host.Run(0.5f);
        Transform star = GameObject.Find("Star").transform, starY = GameObject.Find("StarY").transform;
        TextMesh title = Notification.instance.Records.transform.GetChild(0).GetComponent<TextMesh>();
        Vector3 scale = star.localScale, scaleY = starY.localScale;
        float alpha = title.color.a;
        Host.Run(0.2f);
        Assert.NotEqual(scale.x, star.localScale.x);
        Assert.NotEqual(scaleY.x, starY.localScale.x);
        Assert.InRange(star.localScale.x, 0.25f, 0.75f);
        // StarY keeps its X rotation at 90 degrees, checked to one decimal place.
        Assert.Equal(90f, starY.localRotation.eulerAngles.x, 1);
        Assert.NotEqual(alpha, title.color.a);
        MainMenuControler.instance.LoadDefaultMenu();
        Host.Step();
        Transform background = GameObject.Find("Background").transform;
        // Exactly one background child may be active.
        Assert.Single(Enumerable.Range(0, background.childCount), i => background.GetChild(i).gameObject.activeSelf);
        Vector3 pose = MainMenu_CarControler.instance.currentCarObject.transform.localPosition;
        Assert.Equal(1f, pose.z);
        // The car stands at z = 1 and on either side at x = 2 or x = -2.
        Assert.Equal(2f, Math.Abs(pose.x));
    }

    [Fact]
    public void LevelEffectsShakeTileTintAndPickScenery()
    {
        string log = Play.Log(() => Play.Level(Level.ScenarioType.Normal));
        int n;
        // The level load prints some line that parses as an integer from 0 to 39.
        Assert.Contains(log.Split('\n'), l => int.TryParse(l.Trim(), out n) && n >= 0 && n < 40);
        Host.Touch("BOOST");
        Host.Step();
        Assert.Equal(4001, GameObject.Find("DamageScreen").renderer.material.renderQueue);
        // Play.Property reads the value the game set on the material, since it is kept and not
        // drawn. Tiling must be 48 by 1, to three decimal places.
        Vector2 tiling = Play.Property<Vector2>(UnityEngine.Object.FindObjectOfType<ChangeTextureParametrs>().renderer.material, "_MainTex_ST_scale");
        Assert.Equal(48f, tiling.x, 3);
        Assert.Equal(1f, tiling.y, 3);
        Transform scenery = UnityEngine.Object.FindObjectOfType<RandomList>().transform;
        Assert.Single(Enumerable.Range(0, scenery.childCount), i => scenery.GetChild(i).gameObject.activeSelf);
        Transform flame = GameObject.Find("NitroFlame").transform;
        Material icon = GameObject.Find("NitroIcon").renderer.material;
        float shake = flame.localScale.x;
        Color tint = Play.Property<Color>(icon, "_TintColor");
        // One frame later, the flame scale must have changed while staying within 0.9-1.1, and the
        // icon tint must differ.
        Host.Step();
        Assert.NotEqual(shake, flame.localScale.x);
        Assert.InRange(flame.localScale.x, 0.9f, 1.1f);
        Assert.NotEqual(tint, Play.Property<Color>(icon, "_TintColor"));
    }

    /// <summary>
    /// This opens the menu on the score summary. The two frames let the summary's objects, such as
    /// WATCH VIDEO, exist before the tests touch them.
    /// </summary>
    static void AfterAGame()
    {
        Play.Fresh();
        GameSettings.summary = true;
        Host.Start();
        Host.Step();
        Host.Step();
    }

    /// <summary>
    /// The window is opened through the level GUI and given one frame, so its WATCH VIDEO button
    /// exists before the touch, which must succeed.
    /// </summary>
    static void Watch(GameObject window)
    {
        GuiManager.instance.OpenWindow(window);
        Host.Step();
        Assert.True(Host.Touch("WATCH VIDEO"));
    }
}
