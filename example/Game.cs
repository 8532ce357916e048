// The start: it does the engine's part. It builds each scene in code, in build order, turns typed
// lines into taps and keys, runs the frames and prints what the screen shows.
using System;
using RacingGameKit;
using UnityEngine;

public static class Game
{
    /// <summary>
    /// Levels is also the build order Player.Boot keeps: index 0, Menu, is the level loaded first,
    /// and Application.LoadLevel(int) looks its name up in this array.
    /// </summary>
    public static readonly string[] Levels = { "Menu", "Scene0", "Scene1", "Scene2", "Demo-Town", "Demo-Circuit", "Demo-Forest", "Demo-Beach" };
    /// <summary>
    /// These names are made into fresh objects in Scene2 and in every race level, because each load
    /// removes every object that is not kept.
    /// </summary>
    static readonly string[] Karts = { "Kart1", "Kart2", "Kart3" };

    public static void Main()
    {
        // Boot builds the Menu level at once, but its scripts get no Awake, Start or Update until
        // the Run below sends frames.
        Player.Boot(Levels, Build);
        Run();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // A bare "tap" gives Substring(3) == "", so it taps the empty name. No object has that
            // name, so the tap only holds the mouse down for the next frame.
            if (line == "tap" || line.StartsWith("tap "))
                Player.Tap(line.Substring(3).Trim());
            else if (line == "key Escape")
                Player.Key(KeyCode.Escape);
            else
            {
                // Unknown input skips Run, so no frames pass and the screen is not printed again.
                Console.WriteLine("usage: tap NAME | tap | key Escape");
                continue;
            }
            Run();
        }
    }

    /// <summary>Runs three seconds of frames, then prints the level and its active objects.</summary>
    public static void Run()
    {
        // Time.deltaTime is fixed at 0.1, so thirty frames are three seconds of game time. Tap and
        // key input lasts only the first of them, because Frame clears it.
        for (int i = 0; i < 30; i++)
            Player.Frame();
        Console.WriteLine("== " + Application.loadedLevelName);
        // Kept objects, such as an AutoFade carried across a load, stay in this list and are
        // printed as well.
        foreach (GameObject o in Player.objects)
        {
            TextMesh text = o.GetComponent<TextMesh>();
            // A SpriteRenderer is also a Renderer, so it is tested before the renderer colour. A
            // sprite object therefore shows its sprite name and not a colour.
            SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
            if (o.activeSelf)
                Console.WriteLine("   " + o.name + (text != null ? ": " + text.text
                    : sprite != null ? ": " + sprite.sprite.name
                    : o.renderer != null ? ": " + o.renderer.material.color : ""));
        }
    }

    /// <summary>
    /// Player.Load calls this after removing every object that is not kept, so each level is
    /// rebuilt from nothing. Any name not matched here, as with every Demo level, gets the race
    /// scene.
    /// </summary>
    public static void Build(string level)
    {
        if (level == "Menu")
        {
            Add<MenuController>("MenuController");
            Add<StartAppAdLoad>("StartAppAdLoad");
        }
        else if (level == "Scene0")
        {
            foreach (string mode in new[] { "Sprint", "KnockOut", "Circuit", "TimeTrial" })
                Button<ButtonScript>(mode);
            AccSteerControl acc = Button<AccSteerControl>("AccControl");
            AccSteerControl steer = Button<AccSteerControl>("SteerControl");
            // Both scripts get the same pair of references: AccButton is the AccControl object and
            // SteerButton is the SteerControl object on each.
            acc.AccButton = steer.AccButton = acc.gameObject;
            acc.SteerButton = steer.SteerButton = steer.gameObject;
        }
        else if (level == "Scene1")
        {
            RaceTrackChoose track = Add<RaceTrackChoose>("RaceTrackChoose");
            track.Maps = Placeholders("City", "Forest", "Town", "Beach");
            track.tempt = Add<TextMesh>("Temperature");
            track.Diff = Add<TextMesh>("Difficulty");
            track.TrackName = Add<TextMesh>("TrackName");
            foreach (string button in new[] { "PrevMap", "NextMap", "gochooseCar" })
                Button<ButtonScript>(button);
        }
        else if (level == "Scene2")
        {
            RaceCarChoose car = Add<RaceCarChoose>("RaceCarChoose");
            car.Cars = Placeholders(Karts);
            // Sprites are made in Karts order, so image i belongs with kart i; for example, index
            // 1 gives Kart2 and Kart2Image.
            car.CarImages = Array.ConvertAll(Karts, kart => new Sprite { name = kart + "Image" });
            car.CarImageHandle = Add<SpriteRenderer>("CarImage").gameObject;
            foreach (string button in new[] { "PrevCar", "NextCar", "StartRace" })
                Button<ButtonScript>(button);
        }
        else
        {
            Controller controller = Add<Controller>("Controller");
            controller.MyRaceManager = Add<Race_Manager>("RaceManager");
            // The karts stand for prefabs, which are not in the scene.
            controller.Cars = Placeholders(Karts);
            foreach (GameObject kart in controller.Cars)
                kart.SetActive(false);
            controller.SteeringWheel = new GameObject("SteeringWheel");
            Button<ButtonScript>("RateUsButton");
            Button<ButtonScript>("GoBackFromRating");
        }
    }

    /// <summary>
    /// The new GameObject joins Player.objects in its constructor, so the component is in the scene
    /// as soon as this returns.
    /// </summary>
    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static T Button<T>(string name) where T : Component, new()
    {
        T script = Add<T>(name);
        // The added Renderer gives the button a material colour, which Run prints and the tests
        // read.
        script.gameObject.AddComponent<Renderer>();
        return script;
    }

    static GameObject[] Placeholders(params string[] names)
    {
        // Each name gives one GameObject with no components, active and already in Player.objects.
        return Array.ConvertAll(names, name => new GameObject(name));
    }
}
