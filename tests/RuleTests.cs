// The rules, branches and error paths that the game's features rest on, related cases grouped.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact inherits GameTest's setup, so it starts from reset game statics and its own empty save
/// folder, and it fails at Dispose if the engine logged any exception.
/// </summary>
public class RuleTests : GameTest {
    [Fact]
    public void OlderShorterSavesArePaddedLockedAndACashOf2000Becomes7000() {
        // The ES2 writes go into the test's save folder before the game starts, so Home's startup
        // reads them as an existing player's save.
        Application.persistentDataPath = save;
        ES2.Save(new[] { "0", "1", "0" }, "SAVETrackLock14");
        ES2.Save(new[] { "0", "0" }, "SAVECarLock14");
        ES2.Save(2000, "SAVEPlayersCASH14");
        Home();
        // The saved entries are kept and missing ones are padded with "1": three saved tracks plus
        // three added "1"s give six tracks, and two saved cars plus seven give nine.
        Assert.Equal(new[] { "0", "1", "0", "1", "1", "1" }, GameManager.TrackLock);
        Assert.Equal(new[] { "0", "0" }.Concat(Enumerable.Repeat("1", 7)), GameManager.CarLock);
        Assert.Equal(7000, GameManager.PlayersCASH);
        // Because a save already exists, no NewUser view is registered.
        Assert.Equal(0, Count("Analytics.RegisterView NewUser"));
    }

    [Fact]
    public void PurchasesShortOfThePriceAreRefusedAndCashEqualToItBuys() {
        Home();
        // 5999 is one below the 6000 this car costs, so Buy leaves both the cash and the lock
        // unchanged.
        GameManager.PlayersCASH = 5999;
        Play("tap Garage", "wait 6", "tap Buy");
        Assert.Equal(5999, GameManager.PlayersCASH);
        Assert.Equal("1", GameManager.CarLock[0]);
        GameManager.PlayersCASH = 6000;
        Play("tap Buy");
        Assert.Equal(0, GameManager.PlayersCASH);
        Assert.Equal("0", GameManager.CarLock[0]);
        Open("SelectScene");
        // With the cash now at 0, Buy1 is refused and Lock1 stays on screen.
        Play("tap Buy1");
        Assert.Equal("1", GameManager.TrackLock[0]);
        Assert.True(Shown("Lock1"));
        GameManager.PlayersCASH = 5000;
        Play("tap Buy1");
        Assert.Equal(0, GameManager.PlayersCASH);
        Assert.Equal("0", GameManager.TrackLock[0]);
    }

    [Fact]
    public void TheAllCarsAndAllTracksPurchasesUnlockEverything() {
        // Marking the first two purchasable items as bought before startup is enough for the game
        // to unlock every car and every track.
        Unibiller.SetPurchaseCountForTest(Unibiller.AllPurchasableItems[0], 1);
        Unibiller.SetPurchaseCountForTest(Unibiller.AllPurchasableItems[1], 1);
        Home();
        Play("tap Garage", "wait 6", "tap Right", "wait 1.1");
        Assert.True(Shown("Race"));
        Assert.False(Shown("Buy"));
        Assert.Equal(0, Find("Locked").guiTexture.color.a);
        Open("SelectScene");
        Assert.DoesNotContain(Enumerable.Range(1, 6), i => Shown("Lock" + i));
        Play("tap Race6", "wait 6");
        Assert.Equal("Race6", Application.loadedLevelName);
    }

    [Fact]
    public void SwitchingCarsMovesOneCarPerStepUpToTheLastCar() {
        Home();
        // Twelve steps still stop at the ninth car. VoitureActuel counts from 1, and the podium
        // moves -14 per step, so eight steps give -112. The Right button is then removed.
        Play("tap Garage", "wait 6", "hold Right 12", "wait 1.1");
        var manager = Find("Podium").GetComponent<Manager>();
        Assert.Equal(9, manager.VoitureActuel);
        Assert.Equal(-14 * 8, Find("Podium").transform.position.x);
        Assert.Equal(GameManager.CarNames[8], Text("CarName"));
        Assert.False(Shown("Right"));
        Play("tap Left", "wait 1.1");
        Assert.Equal(8, manager.VoitureActuel);
        Assert.Equal(-14 * 7, Find("Podium").transform.position.x);
    }

    [Fact]
    public void ACrashEndsTheRaceAndStopsTheClock() {
        Race(12);
        // GameOver is a coroutine and must run on the level's LevelManager. The 0.1 s run lets its
        // first step set the message.
        Level.StartCoroutine(Level.GameOver("crash"));
        Host.Run(0.1f);
        Assert.Equal("CRASHED", Text("Message"));
        Assert.False(LevelManager.gameStarted);
        string clock = Text("Timer");
        Play("wait 13");
        Assert.Equal(clock, Text("Timer"));
        Assert.True(Shown("RestartBT"));
    }

    [Fact]
    public void AirTimeNeedsSpeedAbove15AStartedRaceAndNoPause() {
        // Each of the three flights fails one condition. The first is at 20 but only one second
        // into the race. The second is at exactly 15, which is not above 15. The third happens
        // while the game is paused. So the bonus stays 0.
        Race(1);
        TakeOff(20);
        Host.Run(0.5f);
        Land();
        Play("wait 9");
        TakeOff(15);
        Host.Run(0.5f);
        Land();
        Play("tap Pause");
        TakeOff(20);
        Play("tap Resume", "wait 0.5");
        Assert.Equal(0, Level.AirTimeBonus);
    }

    [Fact]
    public void TheWholeFlowFromHomeToARestartedRace() {
        Home();
        Play("tap Garage", "wait 6", "tap Buy", "tap Race", "wait 6", "tap Buy1", "tap Race1", "wait 16",
            "tap Pause", "wait 3", "tap Resume", "jump 1", "wait 50");
        Assert.InRange(Level.AirTimeBonus, 50, 65);
        // Each air-time point pays 10 on top of the 3000 left after buying the car and track. For
        // example, a bonus of 55 ends at 3550.
        Assert.Equal(3000 + Level.AirTimeBonus * 10, GameManager.PlayersCASH);
        Play("tap RestartBT", "wait 6");
        Assert.Equal("Race1", Application.loadedLevelName);
    }

    [Fact]
    public void OnAndroidTheScoreGoesToTheRaceBoardAndTheMouseDoesNotBuyOrRace() {
        Race(52, "Race3", android: true);
        Assert.Equal(1, Count("Heyzap.submitScore 0 \"0 points\" f9D"));
        Assert.Equal(1, Count("AdMobAndroid.createBanner"));
        Open("selectCar");
        // On Android a mouse click does not buy: CarLock[0] stays "1". The car is then unlocked by
        // hand so that the Race click is tested alone.
        Play("click Buy");
        Assert.Equal("1", GameManager.CarLock[0]);
        GameManager.CarLock[0] = "0";
        Open("selectCar");
        Play("click Race", "wait 6");
        Assert.Equal("selectCar", Application.loadedLevelName);
    }

    [Fact]
    public void AnAirborneWheelCountsAsFullyExtendedAndGetsNoForce() {
        Race(0.1f);
        GameObject car = Find("Car");
        var bar = car.GetComponent<Antiroll_Bar>();
        // Raising the left wheel to y 1 leaves it airborne. The single recorded force is at the
        // right wheel, with an upward part of 5000 to the nearest whole.
        bar.WheelL.transform.localPosition = new Vector3(-0.8f, 1, 1.3f);
        Host.Frame();
        Assert.Equal(5000, car.rigidbody.forces.Single().Key.y, 0);
        Assert.Equal(bar.WheelR.transform.position, car.rigidbody.forces.Single().Value);
    }

    [Fact]
    public void AMistypedCommandPrintsWhyAndTheNextOneRuns() {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        // "tap Race" fails on the home screen and prints why, yet "wait 6" still runs. Console.Out
        // is restored in finally so later output is not lost into the StringWriter.
        Console.SetIn(new StringReader("tap Race\nwait 6\nshow\n"));
        Console.SetOut(output);
        try { Program.Main(new[] { "--save", save }); } finally { Console.SetOut(console); }
        Assert.Contains("> tap Race\nno button Race on screen\n> wait 6", output.ToString().Replace("\r", ""));
        Assert.Equal("HomeGame", Application.loadedLevelName);
    }
}
