/*
 * Drives the game through the Game helper. Each test first calls Game.Start, which clears the
 * saved prefs and the statics, loads the menu and then opens the chosen build index with the given
 * prefs. It then sends host commands such as tap, wait, drive, hit, swipe and look through
 * Game.Play. The assertions read the active scene's name, whether objects are active in the
 * hierarchy, component values, saved prefs, and the lines the stubs write, such as [sound], [ad]
 * and [open]. Timing checks place a moment between two consecutive waits.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game.</summary>
public class JobTests
{
    [Fact]
    public void SplashScreenMovesOnToTheMainMenu()
    {
        // Game.Start(0) loads the menu first and then the splash scene. The switch to the main
        // menu must come between 2.8 and 3.1 seconds of waiting.
        Game.Start(0);
        Game.Play("wait 2.8");
        Assert.Equal("Splash Screen", Game.Scene);
        Game.Play("wait 0.3");
        Assert.Equal("Main Menu", Game.Scene);
    }

    [Fact]
    public void MainMenuOpensEachPlaceAndShowsTheBanner()
    {
        // Game.Start returns everything written while the menu loads, so the banner line is looked
        // for in that output.
        Assert.Contains("[ad] AdMob BannerView", Game.Start(1));
        Assert.Contains("[open] https://play.google.com/store/apps/developer", Game.Play("tap More"));
        Assert.Contains("[open] https://play.google.com/store/apps/details", Game.Play("tap RateUs"));
        Assert.Contains("[quit]", Game.Play("tap Exit"));
        // Each of these buttons leaves the menu, so the game restarts at the menu before each tap.
        // Play and Garage are both expected to open Vehicle Selection.
        foreach (var (button, scene) in new[] { ("Play", "Vehicle Selection"), ("Levels", "LevelSelection"), ("Garage", "Vehicle Selection") })
        {
            Game.Start(1);
            Game.Play("tap " + button);
            Assert.Equal(scene, Game.Scene);
        }
    }

    [Fact]
    public void GarageUnlocksWithTheScoreAndSelectsTheVehicle()
    {
        // With 3000 saved, one step back shows the DoubleDecker at 2500, and unlocking it leaves
        // 3000 - 2500 = 500. Choosing it then saves Vehicle as 4.
        Game.Start(2, ("TotalScore", 3000));
        Game.Play("tap Previous");
        Assert.True(Game.Shown("DoubleDecker"));
        Assert.Equal("$   2500", Game.Get<Text>("Price").text);
        Assert.False(Game.Shown("Play"));
        Game.Play("tap Unlock");
        Assert.Equal(500, Game.Pref("TotalScore"));
        Assert.True(Game.Shown("Play"));
        Game.Play("tap Play");
        Assert.Equal(4, Game.Pref("Vehicle"));
        Assert.Equal("LevelSelection", Game.Scene);
    }

    [Fact]
    public void LevelSelectionUnlocksUpToTheSavedProgress()
    {
        // A saved LockLevels of 2 is expected to leave Level3 open (its second child shows Empty)
        // and Level4 locked, so tapping Level4 only writes a refusal.
        Game.Start(3, ("LockLevels", 2));
        Assert.Equal("Empty", Game.Find("Level3").transform.GetChild(1).GetComponent<Image>().sprite.name);
        Assert.Equal("Lock", Game.Find("Level4").transform.GetChild(1).GetComponent<Image>().sprite.name);
        Assert.Contains("can't tap Level4", Game.Play("tap Level4"));
        Game.Play("tap Level3");
        Assert.Equal("Level03", Game.Scene);
    }

    [Fact]
    public void InterstitialsTakeTurnsOnEachLevelSelectionVisit()
    {
        // Game.Start resets adsCounter to 0, so the turns begin with AdMob. Three networks follow
        // in order, and the fourth visit comes back to AdMob.
        string menu = Game.Start(1);
        Assert.Contains("HandleAdLoaded event received.", menu);
        Assert.Contains("HandleInterstitialLoaded event received.", menu);
        string levels = Game.Play("tap Levels");
        Assert.Contains("[ad] AdMob InterstitialAd", levels);
        Assert.Contains("[released] AdMob InterstitialAd", levels);
        Assert.Contains("[ad] Unity Ads", Game.Play("tap Back"));
        Assert.Contains("[ad] Chartboost", Game.Play("tap Play"));
        Assert.Contains("[ad] AdMob InterstitialAd", Game.Play("tap Back"));
    }

    [Fact]
    public void LevelUiHoldsTimePausesAndCountsSuccessOnce()
    {
        // The objective dialog holds the time scale at 0 until Ok is tapped. Pausing keeps it at
        // 0, and Resume restores 1.
        Game.Start(4, ("TotalScore", 100));
        Assert.True(Game.Shown("Objective"));
        Assert.Equal(0, Time.timeScale);
        Game.Play("tap Ok", "tap Pause");
        Assert.True(Game.Shown("PauseDialog"));
        Assert.Equal(0, Time.timeScale);
        Game.Play("tap Resume");
        Assert.Equal(1, Time.timeScale);
        var ui = Game.Get<UIScript>("UICanvas");
        // Two successes followed by a failure must count only once: the saved 100 plus one reward
        // of 500 gives 600, LockLevels moves to 1, and the failure dialog stays hidden.
        ui.Dia_Success();
        ui.Dia_Success();
        ui.Dia_Failed();
        Assert.True(Game.Shown("SuccessDialog"));
        Assert.False(Game.Shown("FailedDialog"));
        Assert.Equal(600, Game.Pref("TotalScore"));
        Assert.Equal(1, Game.Pref("LockLevels"));
        Game.Play("tap Next");
        Assert.Equal("LevelSelection", Game.Scene);
    }

    [Fact]
    public void BusSkinFollowsTheChosenVehicle()
    {
        // Vehicles 0 to 3 each get a body texture. Vehicle 4, the DoubleDecker in the garage test,
        // leaves the texture empty, so its expected name is null.
        string[] skins = { "CityBusBody", "CoachBusBody", "SchoolBusBody", "TourBusBody", null };
        for (int vehicle = 0; vehicle < skins.Length; vehicle++)
        {
            Game.Start(4, ("Vehicle", vehicle));
            Assert.Equal(skins[vehicle], Game.Get<MeshRenderer>("Bus").materials[0].mainTexture?.name);
        }
    }

    [Fact]
    public void HornSounds()
    {
        Game.Start(4);
        Assert.Contains("[sound] Horn", Game.Play("tap Ok", "tap Horn"));
    }

    [Fact]
    public void BusLosesLifeOnEachHitAndFailsAtNone()
    {
        Game.Start(4);
        Game.Play("tap Ok", "hit Wall");
        // One hit leaves the life slider at 75, and three more hits, four in all, must end the
        // level in failure.
        Assert.Equal(75, Game.Get<Slider>("Life").value);
        Game.Play("hit Wall", "hit Wall", "hit Wall");
        Assert.True(Game.Shown("FailedDialog"));
    }

    [Fact]
    public void PetrolBurnsWhileDrivingRefillsAtThePumpAndFailsWhenEmpty()
    {
        Game.Start(4);
        Slider petrol = Game.Get<Slider>("Petrol");
        Game.Play("tap Ok", "drive Wall");
        Assert.True(petrol.value < 100);
        // Driving burns petrol below 100. A second at the pump refills it to exactly 100 and shows
        // the PETROL FILLED message.
        Game.Play("drive PetrolPump", "wait 1");
        Assert.Equal(100, petrol.value);
        Assert.True(Game.Shown("PumpMessage"));
        Assert.Equal("PETROL FILLED", Game.Get<Text>("PumpText").text);
        Game.Play("drive Wall");
        // Emptying the slider directly and then waiting briefly checks that the level watches the
        // value itself and fails on it.
        petrol.value = 0;
        Game.Play("wait 0.1");
        Assert.True(Game.Shown("FailedDialog"));
    }

    [Fact]
    public void PickUpWaitsOutTheStopThenBoardsThePassengers()
    {
        Game.Start(4);
        // The stop lasts between 4.5 and 5.1 seconds: the door button is still hidden at the first
        // mark, and at the second it shows while the bus is held kinematic.
        Game.Play("tap Ok", "drive BusStop", "wait 4.5");
        Assert.False(Game.Shown("OpenDoor"));
        Game.Play("wait 0.6");
        Assert.True(Game.Get<Rigidbody>("Bus").isKinematic);
        Assert.True(Game.Shown("OpenDoor"));
        Assert.Equal("Click on door button to open the door and load the passenger", Game.Get<Text>("OpenHintText").text);
        // Four seconds after the door opens, both passengers must have boarded and the close
        // button must show. Closing the door frees the bus, returns to the main camera and shows
        // the drop point.
        Game.Play("tap OpenDoor", "wait 4");
        Assert.False(Game.Shown("Passenger1"));
        Assert.False(Game.Shown("Passenger2"));
        Assert.True(Game.Shown("CloseDoor"));
        Game.Play("tap CloseDoor");
        Assert.False(Game.Get<Rigidbody>("Bus").isKinematic);
        Assert.True(Game.Get<Camera>("MainCamera").enabled);
        Assert.True(Game.Shown("DropPoint"));
    }

    [Fact]
    public void DropOffParksLetsThePassengersOutAndSucceeds()
    {
        Game.Start(4);
        Game.Play("tap Ok");
        // Activating DropZone by hand skips the pick-up, so the drop-off is tested on its own. The
        // (Clone) suffix marks the passenger as made by Instantiate.
        Game.Find("DropZone").SetActive(true);
        Game.Play("drive DropPoint", "wait 4.2");
        Assert.True(Game.Shown("DropOpenDoor"));
        Assert.Equal("Click on door button to open the door and unload the passenger", Game.Get<Text>("DropOpenHintText").text);
        Game.Play("tap DropOpenDoor", "wait 6");
        Assert.True(Game.Shown("Passenger3(Clone)"));
        Assert.True(Game.Shown("SuccessDialog"));
        Assert.Equal(1, Game.Pref("LockLevels"));
        // The next level's passengers wait for its own door.
        Game.Play("tap Next", "tap Level1", "tap Ok");
        // The scene change here does not go through Game.Start, which is where the canPersonWalk
        // statics get reset. Ten seconds without the door button must therefore bring no success.
        Game.Find("DropZone").SetActive(true);
        Game.Play("drive DropPoint", "wait 10");
        Assert.False(Game.Shown("SuccessDialog"));
    }

    [Fact]
    public void PedestriansAndTrafficWalkTheirPathsUntilThePedestrianIsHit()
    {
        Game.Start(4);
        // After one second the pedestrian and the traffic car are expected past x = -10 and x =
        // 40, and 0.02 seconds more must turn the front wheel.
        Game.Play("tap Ok", "wait 1");
        Transform pedestrian = Game.Find("Pedestrian").transform;
        Transform wheel = Game.Find("FrontWheel").transform;
        Assert.True(pedestrian.position.x > -10);
        Assert.True(Game.Find("TrafficCar").transform.position.x > 40);
        Quaternion turn = wheel.localRotation;
        Game.Play("wait 0.02");
        Assert.NotEqual((turn.x, turn.w), (wheel.localRotation.x, wheel.localRotation.w));
        // Driving into the pedestrian makes it scream and stops it, so its x must not change over
        // the next second.
        Assert.Contains("[sound] Scream", Game.Play("drive Pedestrian"));
        float x = pedestrian.position.x;
        Game.Play("wait 1");
        Assert.Equal(x, pedestrian.position.x);
    }

    [Fact]
    public void EnvironmentIsLaidOutFromItsPrefab()
    {
        // The environment comes from a prefab: its copy carries the (Clone) suffix and has Road as
        // its first child.
        Game.Start(4);
        Assert.Equal("Road", Game.Find("Environment(Clone)").transform.GetChild(0).name);
    }

    [Fact]
    public void BarrierSwingsWithinItsRange()
    {
        Game.Start(4);
        Game.Play("tap Ok");
        Transform barrier = Game.Find("Barrier").transform;
        // Euler angles read from 0 to 360, so a swing of up to 30 degrees either way shows as at
        // most 30 or at least 330; for example, -20 reads as 340. The 0.01 margin absorbs float
        // error.
        float angle = barrier.eulerAngles.x;
        Game.Play("wait 0.5");
        Assert.NotEqual(angle, barrier.eulerAngles.x);
        Assert.True(barrier.eulerAngles.x <= 30.01f || barrier.eulerAngles.x >= 329.99f);
    }

    [Fact]
    public void SwipingTurnsThePassengerCamera()
    {
        Game.Start(4);
        Game.Play("tap Ok");
        Game.Find("PersonCamera").SetActive(true);
        // A 100-unit swipe is expected to leave the person camera's yaw at 1 degree, compared to
        // three decimal places.
        Game.Play("wait 0.1", "swipe 100");
        Assert.Equal(1, Game.Find("PersonCamera").transform.eulerAngles.y, 3);
    }

    [Fact]
    public void MainCameraFollowsTheBus()
    {
        Game.Start(4);
        Game.Play("tap Ok", "drive Wall", "wait 4");
        // The offset is the bus minus the camera, so the camera must sit 10 away across the ground
        // plane and 5 above the bus, each checked to one decimal place.
        Vector3 offset = Game.Find("Bus").transform.position - Game.Find("MainCamera").transform.position;
        Assert.Equal(10, new Vector3(offset.x, 0, offset.z).magnitude, 1);
        Assert.Equal(-5, offset.y, 1);
    }

    [Fact]
    public void TimersActivateDeactivateDestroyAndReload()
    {
        Game.Start(4);
        // The waits run on from Ok. The tip shows by 1.1 s, the banner goes and the arrow shows by
        // 6.1 s, the tip hides by 11.1 s, and the cone is destroyed by 21.1 s. By 301.1 s the
        // level has reloaded to its objective dialog.
        Game.Play("tap Ok", "wait 1.1");
        Assert.True(Game.Shown("Tip"));
        Game.Play("wait 5");
        Assert.False(Game.Shown("StartBanner"));
        Assert.True(Game.Shown("StartArrow"));
        Game.Play("wait 5");
        Assert.False(Game.Shown("Tip"));
        Game.Play("wait 10");
        Assert.False(Game.Shown("Cone"));
        Game.Play("wait 280");
        Assert.True(Game.Shown("Objective"));
    }

    [Fact]
    public void PathLinesAreDrawnForTheEditor()
    {
        Game.Start(4);
        // Console lines can end in a carriage return where the newline is CR LF. Lines are
        // therefore matched with StartsWith and Contains rather than by equality.
        string[] lines = Game.Play("look").Split('\n').Where(l => l.StartsWith("[gizmo] line")).ToArray();
        Assert.Equal(6, lines.Length);
        Assert.Contains("[gizmo] line (-10.00, 0.00, 30.00) to (-4.00, 0.00, 30.00)", lines[0]);
    }

    [Fact]
    public void ArrowAndControlChoicesToggleTheArrow()
    {
        Game.Start(4);
        Image arrow = Game.Get<Image>("Arrow");
        // The expected sprites alternate, so every one of these taps flips the arrow, whichever
        // button it is.
        foreach (var (button, sprite) in new[] { ("Arrow", "LeftArrow"), ("Arrow", "RightArrow"), ("Touch", "LeftArrow"), ("Tilt", "RightArrow"), ("Steer", "LeftArrow") })
        {
            Game.Play("tap " + button);
            Assert.Equal(sprite, arrow.sprite.name);
        }
    }
}
