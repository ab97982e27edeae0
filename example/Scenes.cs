// The three scenes of the game, built by index as Unity would load them, with what the scripts' fields need.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(int index)
    {
        var canvas = Make("Canvas", null);
        if (index == 0) Splash(canvas);
        else if (index == 1) Menu(canvas);
        else Hunt(canvas);
    }

    static void Splash(GameObject canvas)
    {
        var loader = Make("Loader", null).AddComponent<loadingbar>();
        loader.loadindpanel = Make("LoadingPanel", canvas);
        loader.loadingbarsam = Make("LoadingBar", canvas, false);
        Make("Frame", loader.loadingbarsam);
        Make("Fill", loader.loadingbarsam).AddComponent<Image>().fillAmount = 0;
    }

    static void Menu(GameObject canvas)
    {
        var menu = Make("MenuManager", null).AddComponent<MenuManager>();
        menu.gameObject.AddComponent<AudioSource>();
        menu.winscore = Label("Score", canvas, "");
        var panels = menu.MainmenuPanels = Panels(canvas, "MainPanel GunPanel LevelPanel QuitPanel LoadingPanel SettingsPanel");
        Buttons(panels[0], "Play SoundSetting QuitSetting RateUs MoreGames Privcypolicy Rewarded");
        menu.carselect = Panels(panels[1], "Gun0 Gun1 Gun2");
        menu.priceimage = new[] { Label("Price", panels[1], "1000").gameObject, Label("Price", panels[1], "2000").gameObject };
        menu.buyusebtn0 = Buttons(panels[1], "UseCar");
        menu.buyusebtn1 = Buttons(panels[1], "UseCar Buy");
        menu.buyuse2 = Buttons(panels[1], "UseCar Buy");
        Buttons(panels[1], "Prev Next Backtruckselect");
        menu.levelunlock = panels[2];
        for (int i = 1; i <= 10; i++)
        {
            int level = i;
            var button = Make("Level" + i, panels[2]).AddComponent<Button>();
            button.interactable = i == 1;
            button.onClick = () => menu.levelselection(level);
        }
        Buttons(panels[2], "BackLevelselect");
        Buttons(panels[3], "Tick Cross");
        menu.soundonoff = Buttons(panels[5], "SoundOn SoundOff");
        menu.musiconoff = Buttons(panels[5], "MusicOn MusicOff");
        menu.soundonoff[0].SetActive(false);
        menu.musiconoff[0].SetActive(false);
        Buttons(panels[5], "Backtruckselect");
    }

    static void Hunt(GameObject canvas)
    {
        var gm = Make("GameManager", null).AddComponent<GameManager>();
        gm.gameObject.AddComponent<AudioSource>();
        gm.LevelTime = new float[] { 60, 60, 90, 90, 90, 120, 120, 120, 150, 150 };
        gm.bulletclips = new[] { 5, 6, 5, 6, 5, 6, 4, 5, 4, 6 };
        gm.bulletcounter = Label("Bullets", canvas, "");
        gm.timertext = Label("Timer", canvas, "");
        gm.gunsle = Panels(canvas, "GunIcon0 GunIcon1 GunIcon2");
        var intro = Make("IntroPanel", canvas);
        Buttons(intro, "OK");
        var instructions = Make("Instructions", canvas, false);
        gm.instrupanel = Make("Instructions1", instructions);
        gm.panelinstr1 = Pages(gm.instrupanel, "Skip", "find your friend");
        gm.insr1 = Make("Instructions2", instructions, false);
        gm.panelinst2 = Pages(gm.insr1, "Skip1", "take the gun");
        gm.fadein = Make("Fade", canvas, false);
        gm.playergunview = Make("GunView", canvas, false);
        gm.player1 = Make("Controls", canvas, false);
        gm.joystickges = Make("JoystickHint", gm.player1, false);
        gm.joustick2 = Make("LookHint", gm.player1, false);
        gm.zoombtn = Buttons(gm.player1, "Zoom", false)[0];
        gm.shootbtn = Buttons(gm.player1, "Shooting", false)[0];
        Buttons(gm.player1, "Paused");
        gm.popup = Panels(canvas, "TimeUp NoBullets LevelClear");
        gm.GameManagerpanels = Panels(canvas, "WinPanel FailPanel PausePanel");
        Buttons(gm.GameManagerpanels[0], "Home Next RateUs Rewarded");
        Buttons(gm.GameManagerpanels[1], "Home Restart Rewarded");
        Buttons(gm.GameManagerpanels[2], "Resume Home Restart");

        var player = Make("Player", null);
        player.tag = "Player";
        player.AddComponent<CharacterController>();
        player.AddComponent<FPSController>();
        player.AddComponent<GunHanddle>();
        gm.gunss = Panels(player, "Gun0 Gun1 Gun2");
        foreach (var gun in gm.gunss) gun.AddComponent<Gun>();

        gm.levels = Make("Levels", null, true, new Vector3(0, 0, 30));
        for (int l = 1; l <= 10; l++)
        {
            var level = Make("Level" + l, gm.levels, false);
            for (int k = 1; k <= 3; k++)
            {
                var stag = Animal($"Stag{l}.{k}", "Stag", level, new Vector3(10 * k - 20, 0, 30));
                stag.AddComponent<NavMeshAgent>().speed = 1;
                stag.AddComponent<Animation>();
                Deermovemrnt deer = k == 1 ? stag.AddComponent<Deermov1>() : stag.AddComponent<Deermovemrnt>();
                deer.deerwayout = Waypoints(level, stag, new Vector3(0, 0, -5), new Vector3(5, 0, -5), new Vector3(5, 0, 5));
                deer.dectdistance = 1;
                deer.generaidelanim = k == 2 ? "eat" : "idle";
            }
            for (int k = 1; k <= 4; k++)
            {
                var pigeon = Animal($"Pigeon{l}.{k}", "Pigin", level, new Vector3(10 * k - 25, 5, 40));
                pigeon.AddComponent<movment>().Waypointcube = Waypoints(level, pigeon, new Vector3(0, 0, 0), new Vector3(6, 0, 0), new Vector3(3, 0, 6));
            }
        }
        gm.frind = Friend("Friend", new Vector3(0, 0, 10), gm);
        gm.friend1 = Friend("Friend1", new Vector3(-8, 0, 10), gm);

        var water = Make("Water", null, true, new Vector3(0, -1, 60)).AddComponent<duckdetect>();
        water.watersplash = Make("Splash", Make("Prefabs", null, false));
        var pond = water.gameObject.AddComponent<Collider>();
        pond.isTrigger = true;
        pond.size = new Vector3(40, 1, 20);
        Make("Ground", null, true, new Vector3(0, -1, 0)).AddComponent<ducktectterr>().gameObject.AddComponent<Collider>().size = new Vector3(200, 1, 100);
        for (int k = 1; k <= 2; k++) Animal("Duck" + k, "Duck", null, new Vector3(20 * k - 30, 10, 20)).AddComponent<Animation>();

        var cam = Make("IntroCamera", null, true, new Vector3(0, 20, -20)).AddComponent<camra>();
        cam.direction = Enumerable.Range(1, 5).Select(i => Make("CamPoint" + i, null, true, new Vector3(10 * i - 30, 10, 5 * i))).ToArray();
        cam.target = cam.levels = gm.levels;
        cam.obj1 = Make("PlayerCamera", player, false);
        cam.obj2 = cam.gameObject;
        cam.obj3 = intro;
        cam.obj4 = instructions;
        cam.obj5 = gm.player1;
    }

    static GameObject Make(string name, GameObject parent, bool active = true, Vector3 position = default)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        o.SetActive(active);
        o.transform.position = position;
        return o;
    }

    static GameObject[] Panels(GameObject parent, string names) => names.Split(' ').Select(n => Make(n, parent, false)).ToArray();

    static GameObject[] Buttons(GameObject parent, string names, bool active = true) =>
        names.Split(' ').Select(n => Make(n, parent, active).AddComponent<Button>().gameObject).ToArray();

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // One page a level, each shown by GameManager for its own level, and the button that goes on.
    static GameObject Pages(GameObject panel, string button, string task)
    {
        var pages = Make("Pages", panel);
        for (int i = 1; i <= 10; i++)
        {
            string quarry = "SPSPSPSSSP"[i - 1] == 'S' ? "stags" : "pigeons";
            string spare = "0111110100"[i - 1] == '1' ? (quarry == "stags" ? ", spare the pigeons" : ", spare the stags") : "";
            Label("Page" + i, pages, $"Level {i}: {task}, then shoot the {quarry}{spare}").gameObject.SetActive(false);
        }
        Buttons(panel, button);
        return pages;
    }

    static GameObject Animal(string name, string tag, GameObject parent, Vector3 position)
    {
        var animal = Make(name, parent, true, position);
        animal.tag = tag;
        animal.AddComponent<Collider>();
        animal.AddComponent<Rigidbody>();
        return animal;
    }

    static GameObject[] Waypoints(GameObject parent, GameObject animal, params Vector3[] offsets) =>
        offsets.Select((d, i) => Make(animal.name + "/wp" + i, parent, true, animal.transform.position + d)).ToArray();

    static GameObject Friend(string name, Vector3 position, GameManager gm)
    {
        var friend = Make(name, null, true, position).AddComponent<looakatt>();
        friend.instraction = gm.insr1;
        friend.fadein = gm.fadein;
        var reach = friend.gameObject.AddComponent<Collider>();
        reach.isTrigger = true;
        reach.size = new Vector3(3, 2, 3);
        return friend.gameObject;
    }
}
