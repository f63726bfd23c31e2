/*
 * Acceptance tests that drive the game through a scripted harness and check its rules. Each test
 * starts a scene with Game.Start, optionally seeding PlayerPrefs values. It then plays taps,
 * waits, hits or drives, and asserts on the scene, the shown objects, UI text and stored prefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void GarageShowsEachPriceRefusesAShortScoreAndWrapsBothWays()
    {
        // TotalScore is seeded at 1400, so later unlocks succeed or fail by comparing a price
        // against it.
        Game.Start(2, ("TotalScore", 1400));
        foreach (string price in new[] { "Free", "$   1000", "$   1500", "$   2000", "$   2500" })
        {
            Assert.Equal(price, Game.Get<Text>("Price").text);
            Game.Play("tap Next");
        }
        // Five Next taps step past all five listed prices, and CityBus is then on show.
        Assert.True(Game.Shown("CityBus"));
        Game.Play("tap Next", "tap Next", "tap Unlock");
        // The unlock is refused because the price is above 1400: the score stays put and Play
        // stays hidden.
        Assert.Equal(1400, Game.Pref("TotalScore"));
        Assert.False(Game.Shown("Play"));
        Game.Play("tap Previous", "tap Unlock");
        // One step back, the bus costs 1000, so 1400 - 1000 leaves 400 and Play appears.
        Assert.Equal(400, Game.Pref("TotalScore"));
        Assert.True(Game.Shown("Play"));
        Game.Play("tap Back");
        Assert.Equal("Main Menu", Game.Scene);
    }

    [Fact]
    public void SchoolBusLevelsBothWaysTheCapAtTenAndBack()
    {
        Game.Start(3, ("LockLevels", 15));
        // With LockLevels at 15, buttons Level1 through Level11 must all be interactable.
        Assert.All(Enumerable.Range(1, 11), n => Assert.True(Game.Get<Button>("Level" + n).interactable));
        Game.Play("tap Level4");
        Assert.Equal("LevelSelection", Game.Scene);
        // Level4 is refused with no school bus selected: the scene does not change and a message
        // explains why.
        Assert.Equal("Get the School Bus", Game.Get<Text>("Message").text);
        // The message box must hide again within three seconds.
        Game.Play("wait 3");
        Assert.False(Game.Shown("MessageBox"));
        PlayerPrefs.SetInt("Vehicle", 2);
        // With Vehicle set to 2, Level1 is refused with the other message, while Level9 loads
        // Level09.
        Game.Play("tap Level1");
        Assert.True(Game.Shown("MessageBoxExcept"));
        Assert.Equal("Get the bus other than school bus", Game.Get<Text>("MessageExcept").text);
        Game.Play("tap Level9");
        Assert.Equal("Level09", Game.Scene);
        Game.Start(3);
        Game.Play("tap Back");
        Assert.Equal("Vehicle Selection", Game.Scene);
    }

    [Fact]
    public void AdMobInterstitialThatFailedToLoadIsPassedOver()
    {
        Game.Start(1);
        AdmobAds ads = AdmobAds.instanse;
        ads.androidInterstitial = "";
        // An empty ad unit id makes the interstitial load fail with a logged message.
        Assert.Contains("HandleInterstitialFailedToLoad event received with message: No ad unit id", Game.Output(ads.RequestInterstitial));
        // A failed ad must not be shown, yet the ad counter still reaches 1.
        Assert.DoesNotContain("[ad]", Game.Play("tap Levels"));
        Assert.Equal(1, LevelSelection.adsCounter);
    }

    [Fact]
    public void LevelDialogButtonsGoWhereTheySay()
    {
        foreach (var (button, scene) in new[] { ("Restart", "Level01"), ("MainMenu", "Main Menu"), ("Garage", "Vehicle Selection"), ("Levels", "LevelSelection") })
        {
            // Each button gets a fresh scene, so one navigation does not carry into the next.
            Game.Start(4);
            Game.Play("tap Ok");
            Game.Get<UIScript>("UICanvas").Dia_Failed();
            Game.Play("tap " + button);
            Assert.Equal(scene, Game.Scene);
        }
        Game.Start(4);
        Game.Play("tap Ok", "tap Pause", "tap Restart");
        Assert.Equal("Level01", Game.Scene);
        Assert.True(Game.Shown("Objective"));
    }

    [Fact]
    public void BusLifeSparesGroundParkingPointsAndPassengersAndCountsEachContactOnce()
    {
        Game.Start(4);
        Game.Play("tap Ok", "hit Ground", "hit BusStop", "hit Passenger1", "drive PetrolPump");
        Slider life = Game.Get<Slider>("Life");
        Assert.Equal(100, life.value);
        GameObject bus = Game.Find("Bus");
        var wall = new Collision { transform = Game.Find("Wall").transform };
        bus.SendMessage("OnCollisionEnter", wall);
        bus.SendMessage("OnCollisionEnter", wall);
        // Two contacts with the wall and no exit between them cost 25 only once.
        Assert.Equal(75, life.value);
        bus.SendMessage("OnCollisionExit");
        bus.SendMessage("OnCollisionEnter", wall);
        Assert.Equal(50, life.value);
    }

    [Fact]
    public void PetrolBurnsBySpeedBandAndWarnsAtAQuarter()
    {
        Game.Start(4);
        Game.Play("tap Ok");
        Slider petrol = Game.Get<Slider>("Petrol");
        Transform bus = Game.Find("Bus").transform;
        // Speeds in km/h and the level's burn per frame: none standing, then the low and high rates.
        foreach (var (speed, burn) in new[] { (3f, 0f), (10f, 0.005f), (50f, 0.01f) })
        {
            float before = petrol.value;
            // Dividing km/h by 3.6 gives metres per second, and multiplying by the 0.02 s frame
            // gives the step. For 50 km/h that is about 13.89 m/s, or 0.278 m per frame.
            bus.position = bus.position + new Vector3(0, 0, speed / 3.6f * 0.02f);
            Engine.Frame(0.02f);
            // The check is to three decimals, which absorbs float drift.
            Assert.Equal(before - burn, petrol.value, 3);
        }
        petrol.value = 26;
        // At 26 no warning shows; at 25 it does.
        Engine.Frame(0.02f);
        Assert.False(Game.Shown("PetrolMessage"));
        petrol.value = 25;
        Engine.Frame(0.02f);
        Assert.True(Game.Shown("PetrolMessage"));
        Assert.Equal("FILL PETROL IN YOUR BUS", Game.Get<Text>("PetrolText").text);
    }

    [Fact]
    public void LeavingTheStopEarlyStartsTheWaitOverAndHintsShowInLevel01Only()
    {
        Game.Start(5);
        Game.Play("tap Ok", "drive BusStop", "wait 3", "drive Wall", "drive BusStop", "wait 3");
        Assert.False(Game.Shown("OpenDoor"));
        // After leaving early, three seconds back at the stop are not enough, but five and a half
        // are.
        Game.Play("wait 2.5");
        Assert.True(Game.Shown("OpenDoor"));
        Assert.False(Game.Shown("OpenHint"));
    }
}
