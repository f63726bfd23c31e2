/*
 * Fills Engine's build list, where a scene's build index is its place in the list: 0 splash, 1
 * main menu, 2 vehicle selection, 3 level selection, and 4 to 14 the eleven levels, all built by
 * LevelScene. Each builder makes GameObjects through Make and the helpers below it, adds the
 * game's components, and fills their fields and button listeners, so the scripts find at Awake and
 * Start what a scene file would give them. Private serialized fields are filled by name through
 * Set, and objects that serve as prefabs are taken out of the scene with Engine.Prefab.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Timed = UnityStandardAssets.Utility.TimedObjectActivator;

/// <summary>
/// The build list, each scene built in code as its scene file would hold it: the objects that a
/// script reads or a button calls, with the game's own components and their fields. Art is blank.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The splash holds one SplashScreen with time 3.
        Engine.AddScene("Splash Screen", () => Make("SplashScreen").AddComponent<SplashScreen>().time = 3);
        Engine.AddScene("Main Menu", MainMenuScene);
        Engine.AddScene("Vehicle Selection", VehicleSelectionScene);
        Engine.AddScene("LevelSelection", LevelSelectionScene);
        for (int n = 1; n <= 11; n++)
        {
            // n runs 1 to 11, so names go Level01 to Level11 at build indexes 4 to 14.
            Engine.AddScene($"Level{n:00}", LevelScene);
        }
    }

    static void MainMenuScene()
    {
        var ads = Make("AdmobAds").AddComponent<AdmobAds>();
        // The ad unit ids are not empty, so the stub ads load; an empty id would fail to load.
        ads.androidBanner = "banner-ad-unit";
        ads.androidInterstitial = "interstitial-ad-unit";
        var go = Make("MainMenu");
        go.AddComponent<AudioSource>().clip = new AudioClip { name = "Click" };
        var menu = go.AddComponent<MainMenu>();
        // Loading gives an inactive "Loading..." label under the menu.
        menu.loading = Loading(go);
        // Each listener is a method of this MainMenu instance.
        Buttons(go, ("Play", menu.Play), ("Levels", menu.Btn_Levels), ("Garage", menu.Btn_Garage),
            ("More", menu.More), ("RateUs", menu.RateUs), ("Exit", menu.Exit));
    }

    static void VehicleSelectionScene()
    {
        var go = Make("VehicleSelection");
        var garage = go.AddComponent<VehicleSelection>();
        string[] buses = { "CityBus", "CoachBus", "SchoolBus", "TourBus", "DoubleDecker" };
        garage.Vehicles = new GameObject[buses.Length];
        for (int i = 0; i < buses.Length; i++)
        {
            // Vehicles[i] is an Image whose sprite is named after buses[i], in the order above.
            garage.Vehicles[i] = Picture(buses[i], go, buses[i]).gameObject;
        }
        garage.loading = Loading(go);
        garage.myScore = Label("Score", go);
        garage.price = Label("Price", go);
        // Button returns the GameObject, so unLockBtn and playButton hold objects, not Button
        // components.
        garage.unLockBtn = Button("Unlock", go, garage.Unlock);
        garage.playButton = Button("Play", go, garage.SelectVehicle);
        Buttons(go, ("Next", garage.NextButton), ("Previous", garage.PreviousButton), ("Back", garage.BtnBack));
    }

    static void LevelSelectionScene()
    {
        var go = Make("LevelSelection");
        var levels = go.AddComponent<LevelSelection>();
        // Both message boxes, with their labels, start inactive.
        levels.messageBox4and9 = Make("MessageBox", go, false);
        levels.myTextFor4and9 = Label("Message", levels.messageBox4and9);
        levels.messageBox4and9except = Make("MessageBoxExcept", go, false);
        levels.myTextFor4and9except = Label("MessageExcept", levels.messageBox4and9except);
        levels.Empty = new Sprite { name = "Empty" };
        levels.loading = Loading(go);
        levels.Buttons = new GameObject[11];
        for (int n = 1; n <= 11; n++)
        {
            // A fresh local on each pass: the for variable n is one variable shared by every
            // closure, so capturing it would make every button load index 15. Level1 gets 1 + 3 =
            // 4, which is Level01.
            int buildIndex = n + 3;
            GameObject button = Button("Level" + n, go, () => levels.LoadLevel(buildIndex));
            // Every level button starts locked, and Host's tap refuses it until something sets
            // interactable.
            button.GetComponent<Button>().interactable = false;
            // Each button gets two children: a Label with its number and a Lock image.
            Label("Label", button, n.ToString());
            Picture("Lock", button, "Lock");
            levels.Buttons[n - 1] = button;
        }
        Button("Back", go, levels.BckBtn);
    }

    static void LevelScene()
    {
        // The level's UI: objective, dialogs, controls, stop and parking timers.
        var ui = Make("UICanvas", tag: "UICanvas");
        ui.AddComponent<AudioSource>().clip = new AudioClip { name = "Music" };
        var script = ui.AddComponent<UIScript>();
        script.score = 500;
        script.objective = Make("Objective", ui);
        Label("ObjectiveText", script.objective, "Pick the passengers up at the stop and drop them off");
        Button("Ok", script.objective, script.BtnOk);
        script.btn_pause = Button("Pause", ui, script.Btn_Paused);
        // The three dialogs start inactive; their buttons share names across dialogs, and Host's
        // Find tells them apart by which one is shown.
        script.dia_pause = Make("PauseDialog", ui, false);
        Buttons(script.dia_pause, ("Resume", script.Btn_Resume), ("Restart", script.Btn_Restart), ("MainMenu", script.Btn_MainMenu));
        script.dia_success = Make("SuccessDialog", ui, false);
        Label("SuccessText", script.dia_success, "Level complete");
        Buttons(script.dia_success, ("Next", script.Btn_Next), ("MainMenu", script.Btn_MainMenu), ("Garage", script.Btn_Garage), ("Levels", script.Btn_Levels));
        script.dia_failed = Make("FailedDialog", ui, false);
        Label("FailedText", script.dia_failed, "Level failed");
        Buttons(script.dia_failed, ("Restart", script.Btn_Restart), ("MainMenu", script.Btn_MainMenu), ("Garage", script.Btn_Garage), ("Levels", script.Btn_Levels));
        script.loading = Loading(ui);
        var controls = Make("Controls", ui);
        script.left = new Sprite { name = "LeftArrow" };
        script.right = new Sprite { name = "RightArrow" };
        // arrowButton is the Arrow button's Image, starting on the right sprite.
        script.arrowButton = Button("Arrow", controls, script.ChangeControlls).GetComponent<Image>();
        script.arrowButton.sprite = script.right;
        Buttons(controls, ("Touch", script.OnTouch), ("Tilt", script.OnTilt), ("Steer", script.OnSteer));

        // The bus, its canvas and the cameras.
        var car = Make("CarCanvas", tag: "CarCanvas");
        // A Canvas, so switching it off hides the bars, the horn and the petrol messages under it
        // from Host's Shown.
        car.AddComponent<Canvas>();
        // Bar starts each slider full: Life and Petrol at 100 of 100.
        Slider life = Bar("Life", car, 100);
        Slider petrol = Bar("Petrol", car, 100);
        // Host finds the bus by the Player tag.
        var bus = Make("Bus", tag: "Player");
        // Host's Drive reads this Rigidbody's isKinematic, and its trigger messages need the
        // BoxCollider enabled.
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<Animator>();
        bus.AddComponent<BoxCollider>();
        bus.AddComponent<AudioSource>();
        var busLife = bus.AddComponent<BusLife>();
        busLife.busLife = life;
        busLife.lifeToDeduct = 25;
        var horn = bus.AddComponent<BusHorn>();
        horn.horn = new AudioClip { name = "Horn" };
        Button("Horn", car, horn.Horn);
        // Two materials, Body then Windows, matching the two textures Skin gives each bus.
        bus.AddComponent<MeshRenderer>().materials = new[] { new Material { name = "Body" }, new Material { name = "Windows" } };
        var skin = bus.AddComponent<BusChange>();
        skin.textures1 = Skin("CityBus");
        skin.textures2 = Skin("CoachBus");
        skin.textures3 = Skin("SchoolBus");
        skin.textures4 = Skin("TourBus");
        // The controller measures speed from movement: a drive from the origin to the stop at z 40
        // covers 0.8 a frame, and 0.8 / 0.02 × 3.6 = 144 km/h.
        bus.AddComponent<RCCCarControllerV2>();
        // A child of the bus, 1.5 to the side and 1 ahead, so it moves with the bus; the stop's
        // passengers get it as their target.
        GameObject door = Make("Door", bus, x: 1.5f, z: 1);
        var mainCamera = Make("MainCamera", tag: "MainCamera", z: -10);
        mainCamera.AddComponent<Camera>();
        var follow = mainCamera.AddComponent<SmoothFollow>();
        // Set writes these fields by name, whether they are public or private.
        Set(follow, "target", bus.transform);
        Set(follow, "rotationDamping", 3f);
        Set(follow, "heightDamping", 2f);
        // The person camera starts inactive; its Swiper gets the camera's own object.
        var personCamera = Make("PersonCamera", active: false);
        personCamera.AddComponent<Camera>();
        personCamera.AddComponent<Swiper>().cam = personCamera;

        // Petrol: the tank, its warning, and a pump.
        var monitor = Make("PetrolMonitoring").AddComponent<PetrolMonitoring>();
        monitor.petrol = petrol;
        monitor.messageBox = Make("PetrolMessage", car, false);
        monitor.petrolText = Label("PetrolText", monitor.messageBox);
        monitor.petrolDecreaseRateZero = 0;
        monitor.petrolDecreaseRateMin = 0.005f;
        monitor.petrolDecreaseRateMax = 0.01f;
        // The collider is on PetrolPump, an untagged child at local zero, so the pump zone sits at
        // (30, 0, 60); the Parking_Point tag is on PumpStation.
        var refill = Zone("PetrolPump", Make("PumpStation", tag: "Parking_Point", x: 30, z: 60)).AddComponent<PetrolRefill>();
        refill.petrol = petrol;
        refill.petrolMaxValue = 5;
        refill.messageBox = Make("PumpMessage", car, false);
        refill.petrolText = Label("PumpText", refill.messageBox);

        // The drop-off: a zone shown once the stop is done, with its door panel.
        var dropZone = Make("DropZone", active: false, tag: "Parking_Point", z: 120);
        var drop = Zone("DropPoint", dropZone).AddComponent<DropScript>();
        // Leaver's passengers are prefabs, taken out of the scene.
        drop.passengers = new[] { Leaver("Passenger3"), Leaver("Passenger4") };
        // The park timer starts hidden and full at 100.
        drop.parkSlider = Bar("ParkTimer", ui, 100, false);
        drop.parkSliderGOB = drop.parkSlider.gameObject;
        drop.decreasingSpeed = 25;
        drop.parkTransform = Make("DropPark", dropZone).transform;
        drop.personCamera = personCamera;
        Make("OutFromHere", dropZone, tag: "OutFromHere", x: 1.5f, z: 1);
        Make("OutHere", dropZone, tag: "OutHere", x: 4.5f, z: 1);
        var dropPanel = Make("DropDoor", ui, tag: "ForDrop");
        var dropDoor = dropPanel.AddComponent<PersonDropDoorOpen>();
        var dropFunctions = dropPanel.AddComponent<PersonDropFunctions>();
        dropFunctions.personCamera = personCamera;
        // The prefix Drop gives DropOpenDoor, DropCloseDoor, DropOpenHint and so on; the pick-up
        // panel below has no prefix, so its buttons are OpenDoor and CloseDoor.
        DoorPanel(dropPanel, dropDoor, dropFunctions.OpenDoor, dropFunctions.CloseDoor, "Drop");

        // The pick-up: a stop with two passengers waiting, and its door panel.
        var stopPoint = Make("StopPoint", tag: "Parking_Point", z: 40);
        // The stop's zone sits at (0, 0, 40), 40 ahead of the bus.
        var stop = Zone("BusStop", stopPoint).AddComponent<BusStop>();
        stop.busStopImage = Picture("StopSign", ui, "BusStop", false).gameObject;
        // StopTimer starts hidden and full at 10.
        stop.busStop = Bar("StopTimer", ui, 10, false);
        stop.busStopValue = 2;
        stop.busPosition = Make("StopPark", stopPoint);
        stop.personCamera = personCamera;
        stop.nextPoint = dropZone;
        // Passenger1 stands at (4, 41), and Passenger2, the last one, at (7, 44); both get the
        // bus's door as their target.
        stop.passengers = new[] { Passenger("Passenger1", 4, 41, door, false), Passenger("Passenger2", 7, 44, door, true) };
        stop.doorOpen = Make("PickDoor", ui, tag: "ForPick");
        var pickDoor = stop.doorOpen.AddComponent<DoorOpen>();
        var pickFunctions = stop.doorOpen.AddComponent<DoorFunctions>();
        pickFunctions.personCamera = personCamera;
        DoorPanel(stop.doorOpen, pickDoor, pickFunctions.OpenDoor, pickFunctions.CloseDoor, "");

        // The rest of the level.
        Zone("Ground", null, "Ground");
        Zone("Wall", null, x: -20, z: 10);
        var pedestrian = Zone("Pedestrian", null, x: -10, z: 30);
        pedestrian.AddComponent<Animator>();
        pedestrian.AddComponent<AudioSource>();
        pedestrian.AddComponent<PersonDeath>().deathScream = new AudioClip { name = "Scream" };
        var walker = pedestrian.AddComponent<CharterScript>();
        // A square of side 6 from (-10, 30), with waypoints (-10, 30), (-4, 30), (-4, 36) and
        // (-10, 36), so the walker starts on its first point.
        walker.path = Path("PedestrianPath", -10, 30, 6);
        walker.speed = 1.5f;
        var traffic = Zone("TrafficCar", null, x: 40);
        var driver = traffic.AddComponent<CharterScript>();
        // The waypoints are (40, 0), (100, 0), (100, 60) and (40, 60).
        driver.path = Path("TrafficPath", 40, 0, 60);
        driver.speed = 8;
        Make("FrontWheel", traffic, z: 2).AddComponent<Tyres>().move = new Vector3(10, 0, 0);
        Make("BackWheel", traffic, z: -2).AddComponent<Tyres>().move = new Vector3(10, 0, 0);
        var barrier = Make("Barrier", x: 10, z: 80).AddComponent<Flipper>();
        barrier.newTime = 2;
        var environment = Make("Environment");
        Mesh("Road", environment, "Asphalt");
        // The Road is built under Environment before it leaves the scene, so the prefab carries
        // it, and the loader gets the whole tree.
        Engine.Prefab(environment);
        Make("EnvironmentLoader").AddComponent<EnvironmentLoader>().environment = environment;
        // The tip starts inactive; the timers below show it at 1 s and hide it at 10 s.
        GameObject tip = Label("Tip", ui, "Drive to the bus stop", false).gameObject;
        GameObject cone = Mesh("Cone", null, "Cone");
        Make("Timers").AddComponent<Timed>().entries.entries = new[]
        {
            new Timed.Entry { target = tip, action = Timed.Action.Activate, delay = 1 },
            new Timed.Entry { target = tip, action = Timed.Action.Deactivate, delay = 10 },
            new Timed.Entry { target = cone, action = Timed.Action.Destroy, delay = 20 },
            // The level's time limit: it starts over after five minutes of play.
            new Timed.Entry { action = Timed.Action.ReloadLevel, delay = 300 },
        };
        Text banner = Label("StartBanner", ui, "Good luck!");
        Picture("StartArrow", banner.gameObject, "Arrow");
        var destructor = banner.gameObject.AddComponent<TimedObjectDestructor>();
        // These are the Standard Assets destructor's private fields: after 5 s the banner is
        // destroyed with its children detached first, so StartArrow stays.
        Set(destructor, "m_TimeOut", 5f);
        Set(destructor, "m_DetachChildren", true);
    }

    /// <summary>
    /// Every object stands at height 0, its position local to its parent; a null parent leaves it
    /// at the root, and the active flag is set after parenting.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float z = 0)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = new Vector3(x, 0, z);
        go.SetActive(active);
        return go;
    }

    // A thing the bus can touch.
    static GameObject Zone(string name, GameObject parent, string tag = "Untagged", float x = 0, float z = 0)
    {
        // The BoxCollider makes it a zone that Host's Drive can end in.
        GameObject go = Make(name, parent, tag: tag, x: x, z: z);
        go.AddComponent<BoxCollider>();
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        var label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Loading(GameObject parent) => Label("Loading", parent, "Loading...", false).gameObject;

    static Image Picture(string name, GameObject parent, string sprite, bool active = true)
    {
        var image = Make(name, parent, active).AddComponent<Image>();
        // Each picture gets a fresh sprite that carries only a name, which Look prints.
        image.sprite = new Sprite { name = sprite };
        return image;
    }

    static GameObject Mesh(string name, GameObject parent, string texture)
    {
        GameObject go = Make(name, parent);
        // The material takes the object's name, and the texture takes the name Look prints.
        go.AddComponent<MeshRenderer>().materials = new[] { new Material { name = name, mainTexture = new Texture { name = texture } } };
        return go;
    }

    static Texture[] Skin(string bus) => new[] { new Texture { name = bus + "Body" }, new Texture { name = bus + "Windows" } };

    static Slider Bar(string name, GameObject parent, float max, bool active = true)
    {
        var slider = Make(name, parent, active).AddComponent<Slider>();
        slider.maxValue = max;
        slider.value = max;
        return slider;
    }

    static GameObject Button(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        GameObject go = Make(name, parent, active);
        // Every button gets an Image; Look reads its sprite, and the controls use it as
        // arrowButton.
        go.AddComponent<Image>();
        go.AddComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    static void Buttons(GameObject parent, params (string name, UnityAction onClick)[] buttons)
    {
        foreach (var (name, onClick) in buttons)
        {
            Button(name, parent, onClick);
        }
    }

    // The pick-up and drop-off door panels name their buttons and hint boxes alike.
    static void DoorPanel(GameObject panel, MonoBehaviour door, UnityAction open, UnityAction close, string prefix)
    {
        // The buttons start inactive; Set puts their objects into the door script's openDoor and
        // closeDoor fields.
        Set(door, "openDoor", Button(prefix + "OpenDoor", panel, open, false));
        Set(door, "closeDoor", Button(prefix + "CloseDoor", panel, close, false));
        foreach (string hint in new[] { "Open", "Close" })
        {
            GameObject box = Make(prefix + hint + "Hint", panel, false);
            // The field names are built from the hint: messageBoxDoorOpen and myTextForDoorOpen,
            // then the Close pair.
            Set(door, "messageBoxDoor" + hint, box);
            Set(door, "myTextForDoor" + hint, Label(prefix + hint + "HintText", box));
        }
    }

    static GameObject Passenger(string name, float x, float z, GameObject door, bool last)
    {
        // Passengers stand at the root at the given spot, not under the stop.
        GameObject go = Make(name, tag: "Passenger", x: x, z: z);
        go.AddComponent<Animation>();
        var passenger = go.AddComponent<Passengers>();
        // Disabled, so Engine neither starts nor updates it until something enables it.
        passenger.enabled = false;
        passenger.target = door.transform;
        passenger.personMoveSpeed = 2;
        passenger.isLastPassenger = last;
        return go;
    }

    static PassengersOut Leaver(string name)
    {
        GameObject prefab = Make(name, tag: "Passenger");
        prefab.AddComponent<Animation>();
        Engine.Prefab(prefab);
        return prefab.AddComponent<PassengersOut>();
    }

    // A square of four waypoints.
    static PathShow Path(string name, float x, float z, float size)
    {
        var path = Make(name, x: x, z: z).AddComponent<PathShow>();
        // Yellow, the colour for the path's gizmo lines.
        path.Cgizmoz = new Color(1, 1, 0);
        Make("Point1", path.gameObject);
        Make("Point2", path.gameObject, x: size);
        Make("Point3", path.gameObject, x: size, z: size);
        Make("Point4", path.gameObject, z: size);
        return path;
    }

    // Sets a field, public or a private [SerializeField] one, as the inspector does.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
