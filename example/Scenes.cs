// The scenes, as the engine would load them from the game's scene files: each builder makes the
// objects that the scripts look up by name and sets the scripts' inspector fields. Missing art is
// a blank placeholder: an object with no mesh.
using System.Linq;
using UnityEngine;

public static class Scenes {
    /// <summary>
    /// Next free cell of the button grid. Each builder that makes buttons sets it back to 0, so its
    /// buttons fill the cells in the order they are made.
    /// </summary>
    static int cell;

    /// <summary>
    /// Race1 to Race6 share one builder. The loading scene holds only a Loader object with
    /// DelayedLoad.
    /// </summary>
    public static void Register() {
        Host.scenes["splash"] = Splash;
        Host.scenes["HomeGame"] = HomeGame;
        Host.scenes["loading"] = () => Obj("Loader").AddComponent<DelayedLoad>();
        Host.scenes["selectCar"] = SelectCar;
        Host.scenes["SelectScene"] = SelectScene;
        for (int i = 1; i <= 6; i++) Host.scenes["Race" + i] = Race;
        foreach (string car in GameManager.CarPrefabName)
            Host.Asset(car, () => {
                var body = new GameObject(car);
                body.AddComponent<Rigidbody>();
                var bar = body.AddComponent<Antiroll_Bar>();
                // The front wheels sit 0.35 above the body's origin and reach radius 0.35 plus
                // suspension 0.2 = 0.55 down. With the body level on the ground, the ray hits y =
                // 0 and the wheel counts as grounded.
                bar.WheelL = Wheel("FrontLeft", body, new Vector3(-0.8f, 0.35f, 1.3f));
                bar.WheelR = Wheel("FrontRight", body, new Vector3(0.8f, 0.35f, 1.3f));
                return body;
            });
    }

    static GameObject Obj(string name, GameObject parent = null) {
        var g = new GameObject(name);
        // The parent setter keeps world position, so the new object stays at the origin.
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    /// <summary>A button: its own cell of a 12 x 10 grid over the 480 x 320 screen.</summary>
    static GUITexture Button(string name, GameObject parent = null) {
        var t = Obj(name, parent).AddComponent<GUITexture>();
        // Cell to pixels: cell 13 gives x = 13 % 12 * 40 = 40 and y = 13 / 12 * 32 = 32. The
        // object sits at the origin, so this is also its screenRect; from cell 120 on, y reaches
        // 320 and the button lies off the 480 x 320 screen.
        t.pixelInset = new Rect(cell % 12 * 40, cell / 12 * 32, 40, 32);
        cell++;
        return t;
    }

    static T Button<T>(string name, GameObject parent = null) where T : Component {
        // Returns the added script, not the texture; callers reach the texture again through its
        // guiTexture.
        return Button(name, parent).gameObject.AddComponent<T>();
    }

    static GUIText Text(string name, GameObject parent = null, string text = "") {
        var t = Obj(name, parent).AddComponent<GUIText>();
        t.text = text;
        return t;
    }

    static AudioSource Sound(string name) { return Obj(name).AddComponent<AudioSource>(); }

    static WheelCollider Wheel(string name, GameObject car, Vector3 at) {
        var wheel = Obj(name, car).AddComponent<WheelCollider>();
        wheel.transform.localPosition = at;
        wheel.radius = 0.35f;
        wheel.suspensionDistance = 0.2f;
        return wheel;
    }

    static void Splash() {
        var logo = Obj("Logo");
        // The splash script gets the logo's own audio source.
        logo.AddComponent<WaitAndLoad>().logoAudio = logo.AddComponent<AudioSource>();
    }

    static void HomeGame() {
        cell = 0;
        var manager = Obj("GameManager");
        manager.AddComponent<GameManager>();
        manager.AddComponent<Analytics>();
        Button<ResizeGUI>("Background");
        Button<GarageBT>("Garage");
        Button<RateBT>("Rate");
        Button<opendorrara>("Portal");
        Button<opennewgame>("NewGame");
        Button<HeyzapCheckin>("Checkin").ClickSound = Sound("Click");
        Button<BtSignIn>("SignIn").ClickSound = Sound("SignInClick");
        // Background already got a ResizeGUI from Button<ResizeGUI>. These six are found by name
        // among the active objects and get one added.
        foreach (string button in new[] { "Garage", "Rate", "Portal", "NewGame", "Checkin", "SignIn" })
            GameObject.Find(button).AddComponent<ResizeGUI>();
        Obj("HomeMenu").AddComponent<HomeMenu>();
        Text("Fps").gameObject.AddComponent<FpsCounter>();
        var title = Text("Title", null, "Drift");
        var size = title.gameObject.AddComponent<FontSize>();
        size.theText = new[] { title };
        size._oldWidth = 480;
        var car = Obj("ShowCar");
        car.AddComponent<AutoRotate>();
        var camera = Obj("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CarCamAround>().target = car.transform;
        camera.AddComponent<FogLayer>().fogOrNot = true;
        var sky = Obj("Sky");
        sky.AddComponent<Renderer>();
        sky.AddComponent<SetScrollSpeed>().speed = 0.05f;
        Obj("Sign").AddComponent<Rotate>().speed = new Vector3(0, 45, 0);
    }

    static void SelectCar() {
        cell = 0;
        var podium = Obj("Podium");
        // The Manager on the podium holds this screen's texts and buttons. The name and price
        // texts are children of CarSpecs, and the Buy and Race buttons are children of Menu.
        var manager = podium.AddComponent<Manager>();
        var specs = Obj("CarSpecs");
        manager.carSpecsContainer = specs;
        manager.CarNameGUIText = Text("CarName", specs);
        manager.CarPrixGUIText = Text("CarPrice", specs);
        manager.PlayerCASHGUIText = Text("Cash");
        manager.LockedPIC = Button("Locked");
        var menu = Obj("Menu");
        manager.BuyBT = Button<BuyBt>("Buy", menu).guiTexture;
        manager.RaceBT = Button<RaceBT>("Race", menu).guiTexture;
        // Left is made before Right, so it takes the lower cell. Both arrows get the same podium,
        // menu, manager and both arrow textures.
        var arrows = new[] { Button<SwithCarBt>("Left"), Button<SwithCarBt>("Right") };
        foreach (SwithCarBt arrow in arrows) {
            arrow.podium = podium.transform;
            arrow.Menu = menu;
            arrow.leftBT = arrows[0].guiTexture;
            arrow.rightBT = arrows[1].guiTexture;
            arrow.theManager = manager;
        }
        Back("HomeGame");
    }

    static void Back(string scene) {
        // Made last in a builder, so it takes the cell after that scene's other buttons.
        var back = Button<LoadSceneBT>("Back");
        back.SceneToLoad = scene;
        back.ClickSound = Sound("Click");
    }

    static void SelectScene() {
        cell = 0;
        var tracks = Obj("Tracks").AddComponent<TrackLockAndBuy>();
        tracks.raceBT = new GameObject[6];
        tracks.raceLock = new GUITexture[6];
        tracks.raceBuy = new GUITexture[6];
        tracks.raceCost = new GUIText[6];
        // Each track gets three buttons and one text, and texts take no cell. Race1, Lock1 and
        // Buy1 take cells 0 to 2, Buy6 takes cell 17, and Back takes cell 18.
        for (int i = 0; i < 6; i++) {
            tracks.raceBT[i] = Button<SelectLevel>("Race" + (i + 1)).gameObject;
            tracks.raceLock[i] = Button("Lock" + (i + 1));
            var buy = Button<BuyLevelBT>("Buy" + (i + 1));
            // The track index counts from 0 while the object names count from 1, so Buy1 gets 0.
            buy.levelToBuy = i;
            buy.trackToBuy = tracks;
            tracks.raceBuy[i] = buy.guiTexture;
            tracks.raceCost[i] = Text("Cost" + (i + 1));
        }
        tracks.PlayerCASHGUIText = Text("Cash");
        Back("selectCar");
    }

    static void Race() {
        cell = 0;
        var level = Obj("LevelManager");
        level.AddComponent<AudioSource>();
        var manager = level.AddComponent<LevelManager>();
        manager.TimerLabel = Text("Timer", null, "30");
        manager.Message = Text("Message");
        // Makes three start points, StartPoint0 to StartPoint2, at the given world positions.
        manager.StartPoint = new[] { new Vector3(0, 0, 0), new Vector3(20, 0, 5), new Vector3(-15, 0, 30) }
            .Select((at, i) => { var spot = Obj("StartPoint" + i).transform; spot.position = at; return spot; }).ToArray();
        manager.GameMusic = Sound("Music");
        manager.ImpactSound = Sound("Impact");
        manager.SwooshSound = Sound("Swoosh");
        manager.BlackMASK = Obj("BlackMask");
        // Inactive from the start, so Find does not see it and its components get no Awake when
        // the scene loads.
        manager.BlackMASK.SetActive(false);
        var controls = Obj("Controls");
        manager.controleGUI = controls;
        Button<AccelBt>("Accel", controls);
        Button<BrakeBt>("Brake", controls);
        Button<LeftBT>("Left", controls);
        Button<RightBT>("Right", controls);
        var pauseScreen = Obj("PauseScreen");
        var pause = Obj("PauseManager").AddComponent<PauseManager>();
        pause.pauseScreen = pauseScreen;
        pause.Gui = controls;
        // Pause sits under Controls and the other four buttons sit under PauseScreen, so each set
        // hides with its parent; all of them share the one PauseManager.
        Button<PauseBt>("Pause", controls).pManager = pause;
        Button<ClosePauseBt>("Resume", pauseScreen).pManager = pause;
        Button<FlipcarBt>("Flip", pauseScreen).pManager = pause;
        Button<HomeBt>("Home", pauseScreen).pManager = pause;
        Button<UnPauseAndRestart>("Restart", pauseScreen).pManager = pause;
        var end = Obj("EndRaceGUI");
        foreach (string text in new[] { "DriftPoints", "ArkPoints", "PackFounded", "LevelScore", "TotalMoney" }) Text(text, end);
        Button<GarageBT>("GarageBT", end);
        Button<RestartRaceBT>("RestartBT", end);
        Text("AirCounter");
        Obj("Roof").AddComponent<RoofCollide>();
        var ground = Obj("Ground");
        ground.tag = "Sol";
        // Program.Jump passes this collider in the roof's trigger messages.
        ground.AddComponent<Collider>();
        var camera = Obj("Camera");
        manager.TheCamera = camera.AddComponent<Camera>();
        manager.TheCamera.enabled = false;
        camera.AddComponent<FogLayer>();
        // The race camera starts disabled and inactive, so it gets no Awake, Start or render
        // messages until it is shown.
        camera.SetActive(false);
        pause.audioCam = manager.TheCamera;
        var opponent = Obj("Opponent");
        opponent.transform.position = new Vector3(6, 0, 12);
        opponent.AddComponent<Rigidbody>();
        // Wheels come in the order FL, FR, RL, RR. An even index is left at x -0.8, an index below
        // 2 is front at z 1.3 and steers, and the rear two drive; each wheel also gets a mesh
        // object such as MeshFL.
        opponent.AddComponent<NPCcar>().wheels = new[] { "FL", "FR", "RL", "RR" }.Select((w, i) => new WheelsNPC {
            collider = Wheel("Wheel" + w, opponent, new Vector3(i % 2 == 0 ? -0.8f : 0.8f, 0.35f, i < 2 ? 1.3f : -1.3f)),
            wheelPref = Obj("Mesh" + w, opponent).transform, driveWheel = i >= 2, steerWheel = i < 2, rearWheel = i >= 2
        }).ToArray();
        // Program.Skid finds this Skidmarks by its type.
        Obj("Skidmarks").AddComponent<Skidmarks>();
    }
}
