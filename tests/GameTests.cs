/*
 * Plays the game through the same player loop as the console start and checks the results. Each
 * test boots fresh at the Menu, taps named objects or presses Escape, and runs frames. It then
 * checks the loaded level, PlayerPrefs, button colours, which objects are active, and console
 * output captured in a StringWriter. Play runs thirty frames after every tap, so each following
 * tap lands on the level that the tap before it led to. The object list, PlayerPrefs, the console
 * and StartAppAdLoad.controller are shared static state, so parallel runs are turned off and the
 * constructor resets that state.
 */
using System;
using System.IO;
using RacingGameKit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        // Redirecting the console captures both Debug.Log and Game.Run output in the log that
        // Logged counts.
        Console.SetOut(log);
        // Each test is a fresh start of the game, with no ad object kept from the one before.
        StartAppAdLoad.controller = null;
        // Boot clears objects and PlayerPrefs and builds the Menu. The single Frame then gives the
        // Menu scripts Awake and Start before any input.
        Player.Boot(Game.Levels, Game.Build);
        Player.Frame();
    }

    static void Play(params string[] taps)
    {
        foreach (string name in taps)
        {
            Player.Tap(name);
            Game.Run();
        }
    }

    static void Escape()
    {
        Player.Key(KeyCode.Escape);
        Game.Run();
    }

    static GameObject Find(string name)
    {
        return Player.objects.Find(o => o.name == name);
    }

    static Color ColorOf(string name)
    {
        return Find(name).renderer.material.color;
    }

    static string[] Shown(params string[] names)
    {
        return Array.FindAll(names, name => Find(name).activeSelf);
    }

    /// <summary>
    /// Counts matches by splitting the whole log on the line: n matches give n + 1 pieces, so two
    /// ad lines split it into three.
    /// </summary>
    int Logged(string line)
    {
        return log.ToString().Split(line).Length - 1;
    }

    [Fact]
    public void TitleTapFadesToScene0AndEscapeReloadsMenu()
    {
        GameObject menu = Find("MenuController");
        // Escape on the Menu rebuilds it, which the new MenuController object shows.
        Escape();
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.NotSame(menu, Find("MenuController"));

        Player.Tap("");
        // Three frames are only 0.3 seconds of game time, so the level is still Menu; the thirty
        // frames of Run are enough to reach Scene0.
        for (int i = 0; i < 3; i++)
            Player.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
        Game.Run();
        Assert.Equal("Scene0", Application.loadedLevelName);
    }

    [Fact]
    public void ModeButtonIsGreyWhileHeldSavesRaceTypeAndFadesToScene1()
    {
        Play("");
        Player.Tap("KnockOut");
        // Between Tap and Frame the button is still held, so it shows the grey 206/255. The Frame
        // sends OnMouseUp, and the button returns to white.
        Assert.Equal(206f / 255f, ColorOf("KnockOut").g);
        Player.Frame();
        Assert.Equal(1f, ColorOf("KnockOut").g);
        Assert.Equal("KnockOut", PlayerPrefs.GetString("RaceType"));
        Game.Run();
        Assert.Equal("Scene1", Application.loadedLevelName);
    }

    [Fact]
    public void ControlsShowTheSavedChoiceAndATapSwapsIt()
    {
        Play("");
        // With nothing saved yet, Acc starts green (0, 238/255, 41/255) and Steer starts white.
        Assert.Equal(new Color(0, 238f / 255f, 41f / 255f), ColorOf("AccControl"));
        Assert.Equal(Color.white, ColorOf("SteerControl"));
        Play("SteerControl");
        Assert.Equal("Steer", PlayerPrefs.GetString("ControlMob"));
        Assert.Equal(Color.white, ColorOf("AccControl"));
        Assert.Equal(new Color(0, 238f / 255f, 41f / 255f), ColorOf("SteerControl"));
    }

    [Fact]
    public void TrackButtonsBrowseTheMapsAndEscapeGoesBack()
    {
        // Scene1 starts at City, so one NextMap shows Forest.
        Play("", "Sprint", "NextMap");
        Assert.Equal(new[] { "Forest" }, Shown("City", "Forest", "Town", "Beach"));
        Assert.Equal("22C Medium Forest Track", Find("Temperature").GetComponent<TextMesh>().text + " "
            + Find("Difficulty").GetComponent<TextMesh>().text + " " + Find("TrackName").GetComponent<TextMesh>().text);
        // Three more steps go Town, Beach, and then wrap round to City. The test then expects
        // PrevMap at City to leave City Track showing.
        Play("NextMap", "NextMap", "NextMap");
        Assert.Equal(new[] { "City" }, Shown("City", "Forest", "Town", "Beach"));
        Play("PrevMap");
        Assert.Equal("City Track", Find("TrackName").GetComponent<TextMesh>().text);
        Escape();
        Assert.Equal("Scene0", Application.loadedLevelName);
    }

    [Fact]
    public void CarButtonsBrowseTheKarts()
    {
        Play("", "Sprint", "gochooseCar", "NextCar");
        // NextCar from Kart1 gives Kart2. Two more go Kart3 and then wrap to Kart1, and PrevCar at
        // Kart1 is expected to stay on Kart1.
        Assert.Equal(new[] { "Kart2" }, Shown("Kart1", "Kart2", "Kart3"));
        Assert.Equal("Kart2Image", Find("CarImage").GetComponent<SpriteRenderer>().sprite.name);
        Play("NextCar", "NextCar");
        Assert.Equal(new[] { "Kart1" }, Shown("Kart1", "Kart2", "Kart3"));
        Play("PrevCar");
        Assert.Equal(new[] { "Kart1" }, Shown("Kart1", "Kart2", "Kart3"));
    }

    [Fact]
    public void GochooseCarShowsAStartAppAdEachTimeAndSavesTheTrack()
    {
        Play("", "Sprint", "NextMap", "gochooseCar");
        Assert.Equal("Forest Track", PlayerPrefs.GetString("TrackName"));
        Assert.Equal("Scene2", Application.loadedLevelName);
        Escape();
        Assert.Equal("Scene1", Application.loadedLevelName);
        Play("gochooseCar");
        // The StartApp wrapper uses up each loaded ad when it shows it, so a count of two needs a
        // fresh load for each visit.
        Assert.Equal(2, Logged("StartApp ad shown"));
    }

    [Theory]
    [InlineData("Town Track", "Demo-Town")]
    [InlineData("City Track", "Demo-Circuit")]
    [InlineData("Forest Track", "Demo-Forest")]
    [InlineData("Beach Track", "Demo-Beach")]
    [InlineData("Moon Track", "Scene2")]
    public void StartRaceShowsTheInterstitialSavesCarNoAndLoadsTheTracksScene(string track, string scene)
    {
        Play("", "Sprint", "gochooseCar", "NextCar");
        // This overrides the TrackName saved by gochooseCar, so each case picks its own scene.
        PlayerPrefs.SetString("TrackName", track);
        Play("StartRace");
        Assert.Equal(1, Logged("AdMob interstitial shown: "));
        Assert.Equal("1", PlayerPrefs.GetString("CarNo"));
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void PlayedRaceIsSetUpFromTheMenus()
    {
        // SteerControl saves Steer, and TimeTrial gives TimeAttack. Three NextMaps from City reach
        // Beach, and NextCar picks Kart2 (CarNo 1).
        Play("", "SteerControl", "TimeTrial", "NextMap", "NextMap", "NextMap", "gochooseCar", "NextCar", "StartRace");
        Race_Manager race = Find("RaceManager").GetComponent<Race_Manager>();
        Assert.Equal("Demo-Beach", Application.loadedLevelName);
        Assert.Equal(RaceTypeEnum.TimeAttack, race.RaceType);
        Assert.Equal("Kart2", race.HumanRacerPrefab.name);
        Assert.True(Find("SteeringWheel").activeSelf);
        Assert.Contains("Race: TimeAttack, Kart2", log.ToString());
    }

    [Theory]
    [InlineData("KnockOut", RaceTypeEnum.LapKnockout)]
    [InlineData("Drift", RaceTypeEnum.Circuit)]
    public void ControllerSetsTheRaceTypeAndTurnsTheWheelOffForAcc(string raceType, RaceTypeEnum expected)
    {
        PlayerPrefs.SetString("RaceType", raceType);
        PlayerPrefs.SetString("CarNo", "0");
        // Loads the race level directly, without the menus; no ControlMob is saved.
        Application.LoadLevel("Demo-Town");
        Player.Frame();
        // The first Frame only builds the level, so the RaceType set here is the one the second
        // Frame's Awake and Start must replace. An unknown type such as Drift is expected to end
        // as Circuit.
        Find("RaceManager").GetComponent<Race_Manager>().RaceType = RaceTypeEnum.Circuit;
        Player.Frame();
        Assert.Equal(expected, Find("RaceManager").GetComponent<Race_Manager>().RaceType);
        Assert.False(Find("SteeringWheel").activeSelf);
    }

    [Fact]
    public void RatingOpensTheStorePageAndGoesBackToScene0()
    {
        // Without a map choice the track is City, so StartRace loads Demo-Circuit, where
        // RateUsButton logs the store address through OpenURL.
        Play("", "Sprint", "gochooseCar", "StartRace", "RateUsButton");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", log.ToString());
        Play("GoBackFromRating");
        Assert.Equal("Scene0", Application.loadedLevelName);
    }

    [Fact]
    public void ASecondRaceShowsASecondInterstitial()
    {
        // GoBackFromRating returns to Scene0, so the second pass repeats the whole route, and a
        // second interstitial must be loaded and shown.
        Play("", "Sprint", "gochooseCar", "StartRace", "GoBackFromRating", "Sprint", "gochooseCar", "StartRace");
        Assert.Equal("Demo-Circuit", Application.loadedLevelName);
        Assert.Equal(2, Logged("AdMob interstitial shown: "));
    }
}
