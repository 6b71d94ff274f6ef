/// <summary>
/// Keeps the game's shared state in static fields so it survives scene loads: car and track lists,
/// prices, lock flags, cash and the next scene name. buyCar and buyLevel deduct a price, clear a
/// lock flag and call saveProgress, which writes the flags and cash under ES2 keys. Start registers
/// analytics, sets up the plugins on Android and then calls LoadData, which reads those keys back.
/// Neither buy method checks the balance; the buttons that call them compare cost with cash first.
/// </summary>
public class GameManager : UnityEngine.MonoBehaviour {
    public static bool allcarpurchased;
    public static bool alltrackpurchased;
    public int circuitDispo;
    public int carDispo;
    /// <summary>
    /// CarNames, CarPrefabName, CarCost and CarCostHuman share one index; for example, index 0
    /// costs 6000 and is displayed as 6000 $.
    /// </summary>
    public static string[] CarNames = {
        "Tiny Monster\nFWD 140 CH",
        "L3 Drift Machine\nRWD 260 CH",
        "B7 Heavy Drift\n4WD 270 CH",
        "L3 Compressor\nDevil Drift Machine",
        "Pimente\n4WD 300 CH",
        "FTT\n Monster from Japan",
        "Leopard\n Papy\'s car",
        "Red Horse\nItalian pleasure",
        "Chetan\nDiabolic machine"
    };
    public static string[] CarPrefabName = {
        "Mini",
        "M3",
        "Q7",
        "M3Black",
        "Cayenne",
        "gtr",
        "jag",
        "mara",
        "gallardo"
    };
    /// <summary>
    /// Every flag starts as "1", and buyCar sets the bought entry to "0". The array is saved and
    /// loaded as strings.
    /// </summary>
    public static string[] CarLock = {
        "1",
        "1",
        "1",
        "1",
        "1",
        "1",
        "1",
        "1",
        "1",
        "1"
    };
    public static int[] CarCost = {
        6000,
        15000,
        20000,
        25000,
        30000,
        50000,
        80000,
        100000,
        140000
    };
    public static string[] CarCostHuman = {
        "6000 $",
        "15 000 $",
        "20 000 $",
        "25 000 $",
        "30 000 $",
        "50 000$",
        "80 000$",
        "100 000$",
        "140 000$"
    };
    public static string[] TrackLock = {
        "1",
        "1",
        "1",
        "1",
        "1",
        "1"
    };
    /// <summary>
    /// Track prices, indexed like TrackLock and TrackCostHuman and read by buyLevel and the track
    /// buy button.
    /// </summary>
    public static int[] TrackCost = {
        5000,
        10000,
        20000,
        35000,
        70000,
        100000
    };
    public static string[] TrackCostHuman = {
        "5000 $",
        "10 000 $",
        "20 000 $",
        "35 000$",
        "70 000$",
        "100 000$"
    };
    /// <summary>
    /// Name of the scene the menu buttons want next; they set it and then load the scene named
    /// loading.
    /// </summary>
    public static string levelToLoad;
    public static string SelectedCar = "gallardo";
    public static string SelectedRace = "Race1";
    /// <summary>
    /// Cash for a player with no save; LoadData overwrites it when a save exists.
    /// </summary>
    public static int PlayersCASH = 14000;
    public static int NombreDePartie = 1;
    public static Analytics StatLogger;
    public GameManager() {
        // Expected counts of tracks and cars; LoadData pads shorter saved lock arrays up to these
        // lengths.
        this.circuitDispo = 6;
        this.carDispo = 9;
    }
    public static void buyCar(int VoitureActuel) {
        UnityEngine.Debug.Log("Tentative achat voiture n°" + VoitureActuel);
        // Deducts without checking the balance. VoitureActuel is zero-based here, unlike in
        // Manager.
        GameManager.PlayersCASH -= GameManager.CarCost[VoitureActuel];
        GameManager.CarLock[VoitureActuel] = "0";
        UnityEngine.Debug.Log(GameManager.CarLock);
        GameManager.saveProgress();
    }
    public static void buyLevel(int levelToBuy) {
        UnityEngine.Debug.Log("Tentative achat level n°" + levelToBuy);
        GameManager.PlayersCASH -= GameManager.TrackCost[levelToBuy];
        GameManager.TrackLock[levelToBuy] = "0";
        GameManager.saveProgress();
    }
    public virtual void Start() {
        // StatLogger must be set before LoadData, which uses it to log a new user.
        GameManager.StatLogger = (Analytics) this.GetComponent(typeof(Analytics));
        GameManager.StatLogger.RegisterView("home");
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) {
            Heyzap.start(Heyzap.FLAG_NO_OPTIONS);
            AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
            ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
            ChartBoostAndroid.onStart();
            ChartBoostAndroid.cacheInterstitial(null);
        }
        this.LoadData();
    }
    public virtual void Update() {
    }
    public static void saveProgress() {
        ES2.Save(GameManager.CarLock, "SAVECarLock14");
        ES2.Save(GameManager.PlayersCASH, "SAVEPlayersCASH14");
        ES2.Save(GameManager.TrackLock, "SAVETrackLock14");
        ES2.Save(GameManager.allcarpurchased, "SAVEallcars");
        ES2.Save(GameManager.alltrackpurchased, "SAVEalltrack");
    }
    public virtual void LoadData() {
        // Without the car lock key this counts as a first run: the user's system language is
        // logged and the default statics stay in place.
        if (!ES2.Exists("SAVECarLock14")) {
            GameManager.StatLogger.RegisterView("NewUser/" + UnityEngine.Application.systemLanguage.ToString());
            return ;
        }
        GameManager.CarLock = ES2.LoadArray<string>("SAVECarLock14");
        GameManager.TrackLock = ES2.LoadArray<string>("SAVETrackLock14");
        GameManager.PlayersCASH = ES2.Load<int>("SAVEPlayersCASH14");
        UnityEngine.Debug.Log("Longueur de track Lenght" + GameManager.TrackLock.Length);
        UnityEngine.Debug.Log("Circuit Dispo" + this.circuitDispo);
        // A shorter saved array is copied into a fresh all-locked one. For example, four saved
        // flags keep their values, and entries 4 and 5 start as "1".
        if (GameManager.TrackLock.Length < this.circuitDispo) {
            UnityEngine.Debug.Log("Dqns le budoullel");
            string[] strArray = {
                "1",
                "1",
                "1",
                "1",
                "1",
                "1"
            };
            for (int i = 0; i < GameManager.TrackLock.Length; i++) {
                strArray[i] = GameManager.TrackLock[i];
                UnityEngine.Debug.Log("J\'ajoute de truc " + i);
            }
            GameManager.TrackLock = strArray;
        }
        if (GameManager.CarLock.Length < this.carDispo) {
            string[] strArray2 = {
                "1",
                "1",
                "1",
                "1",
                "1",
                "1",
                "1",
                "1",
                "1"
            };
            for (int j = 0; j < GameManager.CarLock.Length; j++) {
                strArray2[j] = GameManager.CarLock[j];
                UnityEngine.Debug.Log("J\'ajoute de truc " + j);
            }
            GameManager.CarLock = strArray2;
        }
        // A loaded balance of exactly 2000 is replaced by 7000; any other balance is kept.
        if (2000 == GameManager.PlayersCASH) {
            GameManager.PlayersCASH = 7000;
        }
    }
}
