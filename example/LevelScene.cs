/*
 * Builds the level scene in code through Make: Build creates the shared services and music, the
 * player's car with its managers, the traffic and chest prefabs, the road parts, the gameplay
 * camera and the GUI. Helpers return the objects they create, so Build can wire them into manager
 * fields, such as the car into PlayerManager and into the camera's wind setup. Templates go
 * through Make.Prefab, so they all sit under one inactive holder. The car, camera and GUI are live
 * scene objects. Car is also called by the menu's showcase, which adds no Rigidbody or movement to
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level: the player's car and its managers, the traffic and road prefabs, the gameplay
/// camera, and the GUI with its windows.
/// </summary>
public static class LevelScene
{
    /// <summary>
    /// The car is made first because PlayerManager here and View at the end both need it.
    /// </summary>
    public static void Build()
    {
        Scenes.Services();
        Scenes.Music(true);
        GameObject car = PlayerCar();
        Make.Add<PlayerManager>("PlayerManager").player = car;
        Make.Add<GamemodeManager>("GamemodeManager");
        Make.Add<ControllerManager>("ControllerManager");
        // CrashSparks is made under the inactive prefab holder, so its ParticleSystem stays
        // inactive there; ParticleManager gets the object as its template.
        GameObject sparks = Make.Prefab("CrashSparks");
        sparks.AddComponent<ParticleSystem>();
        Make.Add<ParticleManager>("ParticleManager").crashSparks = sparks;
        Traffic();
        Road();
        View(car);
        Gui();
    }

    /// <summary>
    /// A car's look and parameters, as the level and the menu's showcase hold it.
    /// </summary>
    public static Parametrs Car(string name, GameObject parent, float x)
    {
        // The root sits at x under parent, or in the scene when parent is null. The wheels sit 0.8
        // to either side and 1.3 fore and aft, the plates at z 2 and -2, and the nitro flame just
        // behind at -2.2.
        GameObject car = Make.Obj(name, parent, x);
        Renderer[] wheels =
        {
            Make.Art("WheelFL", car, -0.8f, 0.3f, 1.3f), Make.Art("WheelFR", car, 0.8f, 0.3f, 1.3f),
            Make.Art("WheelRL", car, -0.8f, 0.3f, -1.3f), Make.Art("WheelRR", car, 0.8f, 0.3f, -1.3f)
        };
        car.AddComponent<CarPaintChange>().body = new[] { Make.Art("Body", car) };
        car.AddComponent<AttachWheels>().wheels = wheels;
        car.AddComponent<LicensePlate>().licensePlates = new[] { Make.Art("PlateFront", car, 0f, 0.4f, 2f).gameObject, Make.Art("PlateRear", car, 0f, 0.4f, -2f).gameObject };
        // Every car made here gets these fixed stats, in the level and in the menu's showcase
        // alike. Colider points at the car root itself.
        Parametrs p = car.AddComponent<Parametrs>();
        p.possesion = true;
        p.agility = 4;
        p.damageResistance = 2;
        p.boostCapacity = 5;
        p.Colider = car;
        p.nitroGFX = Make.Obj("NitroFlame", car, 0f, 0.5f, -2.2f);
        p.nitroGFX.AddComponent<NitroShacking>();
        p.likeASirON = Make.Obj("LikeASir", car, 0f, 1.3f, 0f);
        p.toothON = Make.Obj("Tooth", car, 0f, 0.6f, 2.1f);
        p.toothPrefab = Make.Prefab("ToothPrefab");
        // Make.Hidden leaves the shield object inactive, and only its ShieldInLevel component is
        // stored.
        p.shield = Make.Hidden("Shield", car).AddComponent<ShieldInLevel>();
        return p;
    }

    static GameObject PlayerCar()
    {
        // TrackToX(2) gives lane 2's x, the same mapping that Part uses for its chest nodes.
        GameObject car = Car("PlayerCar", null, CarMovement.TrackToX(2)).gameObject;
        car.AddComponent<Rigidbody>();
        // The body box is 1.7 wide, 1.2 high and 4 long. Make.Box lifts its centre to 0.6, so it
        // rises from the car's origin, and leaves it untagged on the Car layer.
        Make.Box(car, 1.7f, 1.2f, 4f);
        car.AddComponent<CarMovement>();
        car.AddComponent<CarCollisions>();
        // The four wheel transforms become CarCenterOfMass points. That is why AttachWheels, set
        // up by Car, must already hold the wheels when this line reads it.
        car.AddComponent<CarCenterOfMass>().points = System.Array.ConvertAll(car.GetComponent<AttachWheels>().wheels, w => w.transform);
        return car;
    }

    static void Traffic()
    {
        // Each MobManager slot gets one prefab or a one-element array. The trucks come from Truck,
        // while the police car, plane and chopper are built inline.
        MobManager mobs = Make.Add<MobManager>("MobManager");
        mobs.trucks = new[] { Truck("Truck", true) };
        GameObject dropping = Truck("DroppingTruck", true);
        dropping.AddComponent<GenerateChests>();
        mobs.droppingTrucks = new[] { dropping };
        GameObject police = Make.Prefab("PoliceCar");
        // Police cars get a kinematic Rigidbody and a 1.8 by 1.4 by 4.2 box tagged PoliceCar on
        // the Car layer.
        police.AddComponent<Rigidbody>().isKinematic = true;
        Make.Box(police, 1.8f, 1.4f, 4.2f, "PoliceCar");
        police.AddComponent<MeshRenderer>();
        mobs.policeCars = new[] { police };
        mobs.plane = Make.Prefab("Plane");
        // The prefab holder sits at the origin, so these world heights, 12 for the plane and 8 for
        // the chopper, equal their local positions.
        mobs.plane.transform.position = new Vector3(0f, 12f, 0f);
        mobs.chopper = Make.Prefab("Chopper");
        mobs.chopper.transform.position = new Vector3(0f, 8f, 0f);
        // The thief truck is the only truck here built with a non-kinematic Rigidbody.
        mobs.thiefTruck = Truck("ThiefTruck", false);
        // Its nitro flame starts hidden at z -5, the outer face of the truck's Rear collider.
        mobs.thiefTruck.AddComponent<ThiefTruckMovement>().nitroObject = Make.Hidden("NitroFlame", mobs.thiefTruck, 0f, 1f, -5f);
        // The trigger sits at z 11 and is 12 long, so it spans z 5 to 17. It starts at the truck's
        // front face and reaches 12 ahead. It is tagged Sensor on the Default layer, unlike the
        // truck's Car-layer colliders.
        Make.Box(Make.Obj("Sensor", mobs.thiefTruck, 0f, 0f, 11f), 2f, 2f, 12f, "Sensor", "Default").isTrigger = true;

        ChestManager chests = Make.Add<ChestManager>("ChestManager");
        // There are four chest prefabs, one per ChestType used here. The damage_crane type also
        // marks the crane road part's nodes.
        chests.chestPrefabs = new List<ChestBehaviour> { Chest("CraneChest", ChestType.damage_crane), Chest("Drum", ChestType.drum), Chest("Chest", ChestType.damage), Chest("GoldChest", ChestType.gold) };
        GameObject explosion = Make.Prefab("Explosion");
        explosion.AddComponent<MeshRenderer>();
        ExplosionController boom = explosion.AddComponent<ExplosionController>();
        boom.ShockWave = Make.Art("ShockWave", explosion).gameObject;
        // ExplotionManager receives the ExplosionController component, whose ShockWave art is a
        // child of the same prefab.
        Make.Add<ExplotionManager>("ExplotionManager").explosionPrefab = boom;
    }

    /// <summary>
    /// A truck ten long: the car meets its rear, sides or front, each its own tagged collider.
    /// </summary>
    static GameObject Truck(string name, bool kinematic)
    {
        GameObject truck = Make.Prefab(name);
        truck.AddComponent<Rigidbody>().isKinematic = kinematic;
        truck.AddComponent<MeshRenderer>();
        // The rear and front boxes are 1.9 wide and 0.5 long at z -4.75 and 4.75, so they cover z
        // -5 to -4.5 and 4.5 to 5. The side boxes are 0.2 wide at x -1.05 and 1.05 and 9 long,
        // filling the gap between the end boxes just outside their x -0.95 to 0.95. All are 3 high
        // from y 0, on the Car layer.
        Make.Box(Make.Obj("Rear", truck, 0f, 0f, -4.75f), 1.9f, 3f, 0.5f, "tyl");
        Make.Box(Make.Obj("Left", truck, -1.05f, 0f, 0f), 0.2f, 3f, 9f, "bok");
        Make.Box(Make.Obj("Right", truck, 1.05f, 0f, 0f), 0.2f, 3f, 9f, "bok");
        Make.Box(Make.Obj("Front", truck, 0f, 0f, 4.75f), 1.9f, 3f, 0.5f, "przod");
        return truck;
    }

    /// <summary>
    /// Each chest is a 1.5 cube tagged Chest on the PowerUp layer. The ChestBehaviour, not the
    /// object, goes into ChestManager's list.
    /// </summary>
    static ChestBehaviour Chest(string name, ChestType type)
    {
        GameObject chest = Make.Prefab(name);
        Make.Box(chest, 1.5f, 1.5f, 1.5f, "Chest", "PowerUp");
        chest.AddComponent<MeshRenderer>();
        ChestBehaviour behaviour = chest.AddComponent<ChestBehaviour>();
        behaviour.type = type;
        return behaviour;
    }

    static void Road()
    {
        // Each pool holds one part. The plain road gets no chest nodes, the dropping road one node
        // on lane 0 and the boss road one on lane 3. The crane road gets two damage_crane nodes on
        // lanes 1 and 2, raised to height 6.
        WorldManager world = Make.Add<WorldManager>("WorldManager");
        world.normalParts = new[] { Part("Road", ChestType.drum, 0f) };
        world.droppingParts = new[] { Part("RoadDropping", ChestType.drum, 0f, 0) };
        world.bossParts = new[] { Part("RoadOpen", ChestType.drum, 0f, 3) };
        world.craneParts = new[] { Part("RoadCranes", ChestType.damage_crane, 6f, 1, 2) };
    }

    /// <summary>
    /// A road part fifty long, with a chest node over each lane given.
    /// </summary>
    static PartParametrs Part(string name, ChestType type, float height, params int[] lanes)
    {
        GameObject road = Make.Prefab(name);
        // The asphalt is centred at z 25 with scale 12 by 1 by 50, so it spans x -6 to 6 and z 0
        // to 50. Its unit box, lifted half a unit by Make.Box, becomes a slab from y -1 to 0 on
        // the Default layer.
        Renderer asphalt = Make.Textured("Asphalt", road, 256, 1024);
        asphalt.transform.localPosition = new Vector3(0f, -1f, 25f);
        asphalt.transform.localScale = new Vector3(12f, 1f, 50f);
        asphalt.gameObject.AddComponent<ChangeTextureParametrs>().tileX = true;
        Make.Box(asphalt.gameObject, 1f, 1f, 1f, null, "Default");
        // The road's edges: a side hit past the outer lanes pushes the car back without damage.
        foreach (float side in new[] { -6.5f, 6.5f })
        {
            // Each edge is 0.5 wide at x -6.5 or 6.5. It covers 6.25 to 6.75, just past the
            // asphalt's edge at 6, and runs the full 50.
            Make.Box(Make.Obj("Edge", road, side, 0f, 25f), 0.5f, 1.5f, 50f, "bok", "Default");
        }
        // The scenery holder sits 9 to the right of the road's centre, and RandomList gets its
        // three variants as children.
        GameObject scenery = Make.Obj("Scenery", road, 9f, 0f, 25f);
        Make.Obj("Trees", scenery);
        Make.Obj("Houses", scenery);
        Make.Obj("Fields", scenery);
        scenery.AddComponent<RandomList>();
        PartParametrs part = road.AddComponent<PartParametrs>();
        part.obstaclesGenerationNodes = new List<PartLevel_ObstacleGeneration>();
        foreach (int lane in lanes)
        {
            // Node names join the enum name and the lane, e.g. drumNode0. Each node sits 30 along
            // the part, at the lane's x and the given height.
            PartLevel_ObstacleGeneration node = Make.Add<PartLevel_ObstacleGeneration>(type + "Node" + lane, road, CarMovement.TrackToX(lane), height, 30f);
            node.type = type;
            part.obstaclesGenerationNodes.Add(node);
        }
        return part;
    }

    static void View(GameObject car)
    {
        // The camera starts at (0, 3, -7), and GameplayCameraManager gets one offset per phase,
        // each set below.
        GameObject cam = Make.Obj("Main Camera", null, 0f, 3f, -7f);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        GameplayCameraManager view = cam.AddComponent<GameplayCameraManager>();
        view.startOffset = new Vector3(1f, 5f, 14f);
        view.normalOffset = new Vector3(1f, 3f, 7f);
        view.planeOffset = new Vector3(2f, 4f, 10f);
        view.chopperOffset = new Vector3(2f, 4.5f, 9f);
        view.pursuitStartOffset = new Vector3(1f, 2.5f, 5f);
        view.pursuitOffset = new Vector3(1f, 3.5f, 8f);

        // Wind is a scene root, not a child of the car. The car's AttachWind gets its transform,
        // and CameraFX gets the object.
        GameObject wind = Make.Obj("Wind", null, 0f, 2.2f, 20f);
        wind.AddComponent<ParticleSystem>();
        car.AddComponent<AttachWind>().wind = wind.transform;
        CameraFX fx = Make.Add<CameraFX>("CameraFX", cam, 0f, 0f, 1f);
        fx.wind = wind;
        // The damage screen is a renderer under CameraFX, which sits 1 in front of the camera.
        fx.damageScreen = Make.Art("DamageScreen", fx.gameObject).gameObject;
        fx.damageScreen.AddComponent<Priority>();

        // The sky starts 300 ahead and follows the car with offset 300. The horizon sits farther,
        // at 350, with its own MoveWithPlayer.
        StaticCamera sky = Make.Add<StaticCamera>("Sky", null, 0f, 0f, 300f);
        sky.followPoint = car.transform;
        sky.offset = 300f;
        sky.gameObject.AddComponent<MoveWithPlayerConstant>();
        Make.Obj("Horizon", null, 0f, 0f, 350f).AddComponent<MoveWithPlayer>();
    }

    static void Gui()
    {
        // GuiManager is the hub: the HUD and each window built below are stored in its fields.
        GameObject gui = Make.Obj("GUI");
        GuiManager g = gui.AddComponent<GuiManager>();
        g.hud = Make.Obj("HUD", gui);
        gui.AddComponent<HudManager>().elements = new[] { g.hud };
        Control("LEFT", ButtonControlType.LEFT, g.hud);
        Control("RIGHT", ButtonControlType.RIGHT, g.hud);
        Control("BOOST", ButtonControlType.BOOST, g.hud);
        Control("HP", ButtonControlType.HP, g.hud);
        Control("KILL", ButtonControlType.KILL_ON_DEBUG, g.hud);
        Make.Art("NitroIcon", g.hud).gameObject.AddComponent<Pulse2>();
        g.OnHideHudObject = Make.Obj("Backdrop", gui);
        g.tutorial = Make.Add<Tutorial>("Tutorial", gui);
        g.tutorial.buttonsHint = Make.Text("ButtonsHint", g.tutorial.gameObject, "LEFT, RIGHT, BOOST, HP").gameObject;
        g.tutorial.swipeHint = Make.Text("SwipeHint", g.tutorial.gameObject, "Swipe to steer, up for nitro").gameObject;

        g.pauseMenu = Make.Window("Pause", gui);
        Make.Button<BackButton>("CONTINUE", g.pauseMenu).backToGame = true;
        BackButton exit = Make.Button<BackButton>("EXIT", g.pauseMenu);
        exit.isExitFromGame = true;
        exit.btnText = exit.GetComponent<TextMesh>();
        // The lambda reads GuiManager.instance when PAUSE is touched, not while the GUI is built.
        Make.Button("PAUSE", g.hud, () => GuiManager.instance.PauseMenu());

        g.saveMe = Make.Window("SaveMe", gui);
        // Both titles start with no text.
        g.M_OutOfHP_D__tittle_text_mesh = Make.Text("OutOfHealthTitle", g.saveMe, "");
        g.M_CarIsSmashed_D__tittle_text_mesh = Make.Text("SmashedTitle", g.saveMe, "");
        g.licznikRepairMe = Countdown(g.saveMe);
        Make.Button("SAVE ME", g.saveMe, () => Keys.Use());

        g.rateMe = Make.Window("RateMe", gui);
        Make.Button<submitRatings>("NO THANKS", g.rateMe).isHideBtn = true;
        // RATE wakes last, so submitRatings.Instance is RATE.
        submitRatings rate = Make.Button<submitRatings>("RATE", g.rateMe);
        rate.starsTextures = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // stars copies i for this pass. The for loop shares one i across passes, so a closure
            // over i would see 5 once the loop ends. This way each star keeps its own count, 1 to
            // 5.
            int stars = i + 1;
            // The stars sit at x 0 to 4, one unit apart, at y 1.
            rate.starsTextures[i] = Make.Art("Star" + stars, g.rateMe, i, 1f).gameObject;
            rate.starsTextures[i].AddComponent<SceneButton>().onTouch = () =>
            {
                rate.starsGiven = stars;
                rate.assignStarTextures();
            };
        }
        // Both star textures are blank 64 by 64 images.
        rate.yellowStarTexture = new Texture2D(64, 64);
        rate.blackStarTexture = new Texture2D(64, 64);

        // The store windows have no video button and keep backToGame false. They list only the
        // catalogue products whose store, by Make.StoreOf, matches the name passed.
        g.moreGold = Window("MoreGold", gui, null, false);
        Make.Products(g.moreGold, "MoreGold");
        g.moreHealth = Window("MoreHealth", gui, null, false);
        Make.Products(g.moreHealth, "MoreHealth");
        g.earnVideoFailure = Window("VideoFailure", gui, null, false);
        g.needMoreGold = Window("NeedMoreGold", gui, null, false);
        g.nitro = Window("NitroOut", gui, WatchVideoButton.NITRO, true);
        g.shield = Window("ShieldOut", gui, WatchVideoButton.SHIELD, true);
        g.firstTimeGas = Window("FirstTimeGas", gui, null, true);
        g.onHealthEarnedWindow = Window("HealthEarned", gui, null, true);
        g.healtPackUp = Window("HealthPackUp", gui, WatchVideoButton.HEALTH, true);
        // Only the fuel window gets FillTankMenu, stored in GasFill, with a countdown of its own.
        GameObject fuel = Window("FuelOut", gui, WatchVideoButton.FUEL_UP, true);
        g.GasFill = fuel.AddComponent<FillTankMenu>();
        g.GasFill.timeCount = Countdown(fuel);
        // SaveMe and HealthPackUp each get a MORE HEALTH button. It points at the MoreHealth
        // window and has its own window as parent.
        foreach (GameObject from in new[] { g.saveMe, g.healtPackUp })
        {
            ChangeMenu_ByActive more = Make.Button<ChangeMenu_ByActive>("MORE HEALTH", from);
            more.Menu = g.moreHealth;
            more.parent = from;
        }
    }

    static void Control(string name, ButtonControlType type, GameObject hud)
    {
        Make.Button<ButtonsControl>(name, hud)._controlButtonType = type;
    }

    static TimeCount Countdown(GameObject window)
    {
        // The TextMesh goes on the countdown's own object, so TimeCount and its text share one
        // GameObject.
        TimeCount count = Make.Add<TimeCount>("Countdown", window);
        count.text = count.gameObject.AddComponent<TextMesh>();
        return count;
    }

    /// <summary>
    /// A window whose BACK returns to the game, or to the window it was opened from.
    /// </summary>
    static GameObject Window(string name, GameObject gui, WatchVideoButton? video, bool backToGame)
    {
        GameObject window = Make.Window(name, gui);
        // Only windows given a video type get WATCH VIDEO, whose PreviousWindow is the window
        // itself.
        if (video.HasValue)
        {
            WatchVideo watch = Make.Button<WatchVideo>("WATCH VIDEO", window);
            watch.type = video.Value;
            watch.PreviousWindow = window;
        }
        // Every window built here ends with a BACK button.
        Make.Button<BackButton>("BACK", window).backToGame = backToGame;
        return window;
    }
}
