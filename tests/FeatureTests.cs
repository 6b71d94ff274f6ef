// One test for each thing the game offers, each through the example's scenes and commands.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class FeatureTests : GameTest {
    /// <summary>
    /// Waits of 4.9 and then 0.2 seconds straddle the five-second mark, so the logo sound and the
    /// splash scene are checked just before the switch and HomeGame just after it.
    /// </summary>
    [Fact]
    public void SplashPlaysTheLogoThenOpensHomeAfterFiveSeconds() {
        Start();
        Play("wait 4.9");
        Assert.True(Find("Logo").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("splash", Application.loadedLevelName);
        Play("wait 0.2");
        Assert.Equal("HomeGame", Application.loadedLevelName);
    }

    [Fact]
    public void HomeStartsAnalyticsAndTheAndroidServicesForANewUser() {
        Home(android: true);
        foreach (string call in new[] { "Analytics.RegisterView home", "Analytics.RegisterView NewUser/English", "Heyzap.start",
            "AdMobAndroid.init", "ChartBoostAndroid.init", "ChartBoostAndroid.onStart", "ChartBoostAndroid.cacheInterstitial" })
            Assert.Equal(1, Count(call));
        Assert.Equal(14000, GameManager.PlayersCASH);
    }

    [Fact]
    public void LoadingOpensTheKeptSceneAfterFiveSeconds() {
        Home();
        GameManager.levelToLoad = "SelectScene";
        Application.LoadLevel("loading");
        Play("wait 4.9");
        Assert.Equal("loading", Application.loadedLevelName);
        Play("wait 0.2");
        Assert.Equal("SelectScene", Application.loadedLevelName);
    }

    [Fact]
    public void GarageButtonAndHomeMenuOpenTheGarage() {
        Home();
        Play("tap Garage", "wait 6");
        Assert.Equal("selectCar", Application.loadedLevelName);
        Open("HomeGame");
        Play("send HomeMenu goToGarage", "wait 6");
        Assert.Equal("selectCar", Application.loadedLevelName);
    }

    [Fact]
    public void BackPlaysTheClickThenLoadsItsSceneOnce() {
        Home();
        Play("tap Garage", "wait 6", "click Back", "click Back");
        Assert.True(Find("Click").GetComponent<AudioSource>().isPlaying);
        Play("wait 6");
        Assert.Equal("HomeGame", Application.loadedLevelName);
        Assert.Equal(2, Count("== scene loading"));
    }

    [Fact]
    public void RateAndPortalOpenTheirPageOnceAndNewGameEachTap() {
        Home();
        Play("tap Rate", "tap Rate", "tap Portal", "tap Portal", "tap NewGame", "tap NewGame");
        Assert.Equal(1, Count("OpenURL https://play.google.com/store/apps/details?id="));
        Assert.Equal(3, Count("OpenURL http://www.games-portal.example/"));
        // Holding the mouse button one pixel inside the NewGame rectangle for 0.25 seconds must
        // add a fourth portal open, so a mouse press counts as a tap as well as a touch.
        Rect r = Find("NewGame").guiTexture.screenRect;
        Host.mousePosition = new Vector3(r.x + 1, r.y + 1, 0);
        Host.mouseButton = true;
        Host.Run(0.25f);
        Assert.Equal(4, Count("OpenURL http://www.games-portal.example/"));
    }

    [Fact]
    public void CheckinCallsHeyzapWithTheClickSound() {
        Home();
        Play("tap Checkin");
        Assert.Equal(1, Count("Heyzap.checkin"));
        Assert.True(Find("Click").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void GarageShowsTheFirstCarLocked() {
        Home();
        Play("tap Garage", "wait 6");
        Assert.Equal("Tiny Monster\nFWD 140 CH", Text("CarName"));
        Assert.Equal("6000 $", Text("CarPrice"));
        Assert.Equal("Your cash :14000 S", Text("Cash"));
        Assert.Equal(0.75f, Find("Locked").guiTexture.color.a);
        Assert.True(Shown("Buy"));
        Assert.False(Shown("Race"));
    }

    [Fact]
    public void RightSlidesThePodiumOneStepAndTheSpecsOutAndBack() {
        Home();
        Play("tap Garage", "wait 6");
        Assert.False(Shown("Left"));
        Play("tap Right", "wait 0.7");
        Assert.True(Find("CarSpecs").transform.position.x < -1.5f);
        Assert.InRange(Find("Podium").transform.position.x, -13.9f, -0.1f);
        Play("wait 0.4");
        Assert.Equal(-14, Find("Podium").transform.position.x);
        Assert.Equal("L3 Drift Machine\nRWD 260 CH", Text("CarName"));
        Assert.True(Shown("Left"));
        Play("wait 0.8");
        Assert.Equal(0, Find("CarSpecs").transform.position.x);
        // A second Right brings the podium to -28, two steps of -14, with the third car's price
        // shown.
        Play("tap Right", "wait 1.1");
        Assert.Equal(-28, Find("Podium").transform.position.x);
        Assert.Equal("20 000 $", Text("CarPrice"));
        // A Left tap 0.5 seconds into the third slide still leaves the podium at -42, three full
        // steps, so a tap during a slide does not reverse it.
        Play("tap Right", "wait 0.5", "tap Left", "wait 2");
        Assert.Equal(4, Find("Podium").GetComponent<Manager>().VoitureActuel);
        Assert.Equal(-42, Find("Podium").transform.position.x);
    }

    [Fact]
    public void BuyingACarTakesThePriceUnlocksAndSavesIt() {
        Home();
        Play("tap Garage", "wait 6", "tap Buy");
        Assert.Equal(8000, GameManager.PlayersCASH);
        Assert.Equal("Your cash :8000 S", Text("Cash"));
        Assert.True(Shown("Race"));
        Assert.False(Shown("Buy"));
        Restart();
        Assert.Equal(8000, GameManager.PlayersCASH);
        Assert.Equal("0", GameManager.CarLock[0]);
    }

    [Fact]
    public void RaceChoosesTheShownCarAndOpensTheTrackList() {
        Home();
        GameManager.CarLock[1] = "0";
        Play("tap Garage", "wait 6", "tap Right", "wait 1.1", "tap Race");
        Assert.Equal("M3", GameManager.SelectedCar);
        Play("wait 6");
        Assert.Equal("SelectScene", Application.loadedLevelName);
    }

    [Fact]
    public void TrackListShowsLocksBuyButtonsAndPrices() {
        Home();
        Open("SelectScene");
        for (int i = 1; i <= 6; i++) {
            Assert.True(Shown("Lock" + i) && Shown("Buy" + i));
            Assert.Equal(GameManager.TrackCostHuman[i - 1], Text("Cost" + i));
        }
        Assert.Equal("Your cash :14000 $", Text("Cash"));
    }

    [Fact]
    public void BuyingATrackTakesThePriceUnlocksAndSavesIt() {
        Home();
        Open("SelectScene");
        Play("tap Buy2");
        Assert.Equal(4000, GameManager.PlayersCASH);
        Assert.Equal("Your cash :4000 $", Text("Cash"));
        Assert.False(Shown("Lock2") || Shown("Buy2") || Shown("Cost2"));
        Restart();
        Assert.Equal("0", GameManager.TrackLock[1]);
    }

    [Fact]
    public void AnUnlockedTrackLoadsALockedOneIgnoresTheTap() {
        Home();
        GameManager.TrackLock[2] = "0";
        Open("SelectScene");
        Play("tap Race1", "wait 0.1");
        Assert.Equal("SelectScene", Application.loadedLevelName);
        Play("tap Race3", "wait 6");
        Assert.Equal("Race3", Application.loadedLevelName);
        Assert.Equal("Race3", GameManager.SelectedRace);
    }

    [Fact]
    public void RaceStartPlacesTheCarThenCountsDown() {
        Race(0.1f);
        // The car must stand exactly on one of the three StartPoint spots, whichever one was
        // picked.
        Vector3[] spots = Enumerable.Range(0, 3).Select(i => Find("StartPoint" + i).transform.position).ToArray();
        Assert.Contains(Find("Car").transform.position, spots);
        Assert.True(Find("Camera").camera.enabled);
        Assert.Equal(1, Count("Analytics.RegisterView Race1/gallardo"));
        Assert.Equal("9", Text("Message"));
        Play("wait 7.95");
        Assert.Equal("1", Text("Message"));
        Assert.False(LevelManager.gameStarted);
        // One more second passes the end of the countdown, which shows READY and sets gameStarted
        // together.
        Play("wait 1");
        Assert.Equal("READY !", Text("Message"));
        Assert.True(LevelManager.gameStarted);
    }

    [Fact]
    public void RaceEndTalliesTheScoreCreditsAndSavesIt() {
        // Time is up at 39.9 seconds; the score fields are set after that but before the tally
        // runs, so the totals below come from these values.
        Race(39.9f);
        Assert.Equal("TIME'S UP !", Text("Message"));
        Assert.False(Shown("Controls"));
        Level.score = 1200;
        Level.ArkCollected = 3;
        Level.AirTimeBonus = 5;
        Play("wait 1.8");
        Assert.Equal(0, Find("EndRaceGUI").transform.position.x);
        Play("wait 10.5");
        // The level score of 1550 added to the starting 14000 cash gives 15550, which must remain
        // after Restart once the Garage button has been used.
        Assert.Equal("Level score\n1550", Text("LevelScore"));
        Assert.Equal("Total Money\n15550 $", Text("TotalMoney"));
        Play("tap GarageBT", "wait 6");
        Assert.Equal("selectCar", Application.loadedLevelName);
        Restart();
        Assert.Equal(15550, GameManager.PlayersCASH);
    }

    [Fact]
    public void DrivingButtonsAreOnOnlyWhileTouched() {
        Race(10);
        // Each entry pairs a driving button's name with a reader for its component's 0 or 1 flag,
        // so one loop checks all four buttons.
        var flags = new (string name, Func<GameObject, int> flag)[] {
            ("Accel", g => g.GetComponent<AccelBt>().accel), ("Brake", g => g.GetComponent<BrakeBt>().brake),
            ("Left", g => g.GetComponent<LeftBT>().left), ("Right", g => g.GetComponent<RightBT>().right) };
        foreach (var (name, flag) in flags) {
            GameObject button = Find(name);
            Rect r = button.guiTexture.screenRect;
            // The touch sits one pixel inside the button's screen rectangle and lasts one frame;
            // in the next frame, with no touch added, the flag must drop back to 0 and the alpha
            // to 0.2.
            Host.nextTouches.Add(new Touch { position = new Vector2(r.x + 1, r.y + 1), phase = TouchPhase.Stationary });
            Host.Frame();
            Assert.Equal(1, flag(button));
            Assert.Equal(0.75f, button.guiTexture.color.a);
            Host.Frame();
            Assert.Equal(0, flag(button));
            Assert.Equal(0.2f, button.guiTexture.color.a);
        }
    }

    [Fact]
    public void AirTimeSlowsTimeAndCountsUntilLanding() {
        Race(10);
        // Twenty units of take-off height with half a second of running must give an AirTimeBonus
        // between 20 and 30 while time runs at half speed.
        TakeOff(20);
        Host.Run(0.5f);
        int bonus = Level.AirTimeBonus;
        Assert.InRange(bonus, 20, 30);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal("Air Time " + bonus, Text("AirCounter"));
        Land();
        // After landing, the bonus stays at its value, time returns to full speed and the counter
        // text is hidden.
        Host.Run(0.5f);
        Assert.Equal(bonus, Level.AirTimeBonus);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("AirCounter"));
    }

    [Fact]
    public void PauseMutesHidesControlsAndStopsTime() {
        Race(12);
        Play("tap Pause");
        // The timer text is read right after the pause and must be unchanged three seconds later,
        // since timeScale is 0.
        string clock = Text("Timer");
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Shown("Controls"));
        Assert.True(Shown("PauseScreen"));
        Play("wait 3");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(clock, Text("Timer"));
    }

    [Fact]
    public void ResumeBringsBackSoundControlsAndTimeWithTheCarStopped() {
        Race(12);
        Play("tap Pause");
        // Velocity is set during the pause so the test can show Resume clears it to zero, while
        // the timer starts moving again.
        Find("Car").rigidbody.velocity = new Vector3(0, 0, 9);
        Play("tap Resume");
        string clock = Text("Timer");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("Controls"));
        Assert.False(Shown("PauseScreen"));
        Assert.Equal(Vector3.zero, Find("Car").rigidbody.velocity);
        Play("wait 2");
        Assert.NotEqual(clock, Text("Timer"));
    }

    [Fact]
    public void FlipLiftsTheCarUprightAndResumes() {
        Race(12);
        Transform car = Find("Car").transform;
        // Turning the car 180 degrees around z turns it upside down; Flip must raise it by exactly
        // 2 units, reset its rotation and leave the pause.
        car.rotation = Quaternion.Euler(0, 0, 180);
        float y = car.position.y;
        Play("tap Pause", "tap Flip");
        Assert.Equal(y + 2, car.position.y);
        Assert.Equal(Quaternion.identity, car.rotation);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("PauseScreen"));
    }

    [Fact]
    public void RestartAndHomeFromPause() {
        Race(12, "Race2");
        // Restart and Home from the pause screen must both set timeScale back to 1, or the next
        // scene would open frozen at 0.
        Play("tap Pause", "tap Restart");
        Assert.Equal(1, Time.timeScale);
        Play("wait 6");
        Assert.Equal("Race2", Application.loadedLevelName);
        Play("tap Pause", "tap Home", "wait 6");
        Assert.Equal("HomeGame", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AntiRollBarPushesTheSidesApartByTheTravelDifference() {
        Race(0.1f);
        GameObject car = Find("Car");
        var bar = car.GetComponent<Antiroll_Bar>();
        // Only the left wheel is raised by 0.1 units, so one frame must apply two equal and
        // opposite vertical forces of 2500, the second at the right wheel's position; the last
        // argument 0 rounds to whole numbers.
        bar.WheelL.transform.localPosition = bar.WheelL.transform.localPosition + new Vector3(0, 0.1f, 0);
        Host.Frame();
        var forces = car.rigidbody.forces;
        Assert.Equal(2, forces.Count);
        Assert.Equal(-2500, forces[0].Key.y, 0);
        Assert.Equal(2500, forces[1].Key.y, 0);
        Assert.Equal(bar.WheelR.transform.position, forces[1].Value);
    }

    [Fact]
    public void OpponentSitsOnItsWheelsAndLeavesChainedSkidMarks() {
        Race(1);
        // The opponent's centre of mass and its front-left wheel mesh height are checked within 3
        // decimal places before any skid marks are laid.
        Assert.Equal(new Vector3(0, -0.8f, 0.2f), Find("Opponent").rigidbody.centerOfMass);
        Assert.Equal(0.35f, Find("MeshFL").transform.position.y, 3);
        var marks = (Skidmarks) UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
        Play("skid 0.5");
        // After 0.5 seconds of skidding, sections 0 to 3 start chains with lastIndex -1 and each
        // later section links to the one four places back, so four chains run interleaved.
        Assert.Equal(120, marks.numMarks);
        for (int i = 0; i < 120; i++) Assert.Equal(i < 4 ? -1 : i - 4, marks.skidmarks[i].lastIndex);
        foreach (markSection s in new[] { marks.skidmarks[0], marks.skidmarks[60] }) {
            Assert.Equal(0.02f, s.pos.y, 4);
            // The left and right edges of a section must be exactly markWidth apart with no offset
            // along x.
            Assert.Equal(marks.markWidth, (s.posl - s.posr).magnitude, 3);
            Assert.Equal(0, (s.posl - s.posr).x, 3);
        }
        Play("skid 0.1");
        // After more skidding, section 120 opens a fresh chain instead of linking back to an
        // earlier one.
        Assert.Equal(-1, marks.skidmarks[120].lastIndex);
    }

    [Fact]
    public void ShowCameraOrbitsItsTarget() {
        Home();
        Transform camera = Find("Camera").transform, car = Find("ShowCar").transform;
        Func<float> angle = () => Mathf.Atan2(camera.position.x - car.position.x, camera.position.z - car.position.z) * Mathf.Rad2Deg;
        float before = angle();
        Play("wait 1");
        // The change in angle is wrapped into -180 to 180 before comparing; a raw change of 330
        // gives (870 % 360) - 180 = -30.
        Assert.Equal(-30, ((angle() - before + 540) % 360) - 180, 0);
        Vector3 flat = camera.position - car.position;
        flat.y = 0;
        // Height is removed so the check covers only the camera's orbit radius on the ground
        // plane.
        Assert.InRange(flat.magnitude, 4.5f, 5.01f);
        Vector3 aim = (new Vector3(car.position.x, 0, car.position.z) - camera.position).normalized;
        // The camera must face the target's point at height 0 within 0.01.
        Assert.InRange((aim - camera.rotation * Vector3.forward).magnitude, 0, 0.01f);
    }

    [Fact]
    public void DecorTurnsScrollsAndSetsFogPerCamera() {
        Home();
        Transform car = Find("ShowCar").transform, sign = Find("Sign").transform;
        Material sky = Find("Sky").renderer.material;
        float car0 = car.eulerAngles.y, sign0 = sign.eulerAngles.y, sky0 = sky.GetFloat("_EnvTimer");
        Play("wait 1");
        // In one second the show car turns 6 degrees, the sign turns 45 degrees and the sky's
        // _EnvTimer rises by 0.05.
        Assert.Equal(6, car.eulerAngles.y - car0, 1);
        Assert.Equal(45, sign.eulerAngles.y - sign0, 1);
        Assert.Equal(0.05f, sky.GetFloat("_EnvTimer") - sky0, 3);
        // OnPostRender is called after OnPreRender so the home camera's fog setting is undone
        // before the race scene opens and its camera turns fog off.
        Find("Camera").GetComponent<FogLayer>().OnPreRender();
        Assert.True(RenderSettings.fog);
        Find("Camera").GetComponent<FogLayer>().OnPostRender();
        Open("Race1");
        Find("Camera").GetComponent<FogLayer>().OnPreRender();
        Assert.False(RenderSettings.fog);
    }

    [Fact]
    public void TextsAndButtonsScaleToTheScreen() {
        // Screen size is set before Home so every element is laid out for 960 by 640; the
        // background inset of -480, -320 is half of each dimension, so it stays centred and fills
        // the screen.
        Screen.width = 960;
        Screen.height = 640;
        Home();
        Assert.Equal(32, Find("Title").guiText.fontSize);
        Assert.Equal(new Rect(80, 0, 80, 64), Find("Garage").guiTexture.pixelInset);
        Assert.Equal(new Rect(-480, -320, 960, 640), Find("Background").guiTexture.pixelInset);
        Assert.Equal("60.00", Text("Fps"));
    }
}
