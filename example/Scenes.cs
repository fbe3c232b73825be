// The game's scenes by build index, built from its own scripts with the values the inspector would give.
// Sprites and sounds are blank placeholders with names.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Maps a build index to the builder of its scene; any other index gives null.
    /// </summary>
    public static Action Get(int index) => index switch
    {
        0 => Splash,
        1 => MainMenu,
        2 => PlayerSelection,
        3 => Board,
        _ => null,
    };

    /// <summary>
    /// One Sprite per name for the whole run, so Art with the same name returns the same instance
    /// in every scene.
    /// </summary>
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    static Sprite Art(string name)
    {
        if (!sprites.TryGetValue(name, out var sprite)) sprites[name] = sprite = new Sprite(name);
        return sprite;
    }

    /// <summary>
    /// Without a parent the object is a root; x and y are local to the parent.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name, parent?.transform);
        g.transform.localPosition = new Vector3(x, y, 0);
        g.SetActive(active);
        return g;
    }

    /// <summary>An object with a sprite and, when it has a size, a box collider for taps.</summary>
    static GameObject Sprite(string name, string sprite, float x, float y, GameObject parent = null, float width = 0, float height = 0, bool active = true)
    {
        // A null sprite name leaves the renderer without a sprite, as Icon uses; only a positive
        // width adds a collider, so with width 0 the object has none and Utility's touch checks
        // never see it.
        var g = Obj(name, x, y, parent, active);
        g.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : Art(sprite);
        if (width > 0) g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return g;
    }

    /// <summary>
    /// Unlike Art, each call makes a new clip.
    /// </summary>
    static AudioSource Audio(GameObject g, string clip)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip);
        return source;
    }

    static GameObject Camera()
    {
        // Camera.main finds the first active object with an enabled camera, so each scene builds
        // one.
        var camera = Obj("Main Camera");
        camera.AddComponent<Camera>();
        return camera;
    }

    /// <summary>
    /// Win banners share one layout: sprite named like the object, 2.5 above centre, hidden.
    /// </summary>
    static GameObject Banner(string name) => Sprite(name, name, 0, 2.5f, active: false);

    static void Splash()
    {
        Camera().AddComponent<multiRez>();
        Sprite("Splash", "splash", 0, 0).AddComponent<SplashScript>();
        Obj("Orientation").AddComponent<PotraitKroScreneko>().isPotrait = true;
    }

    static void MainMenu()
    {
        var camera = Camera();
        Sprite("Background", "menuBackground", 0, 0);

        // Level 2 in Get is PlayerSelection.
        var play = Sprite("Play", "play", 0, 1.5f, width: 2, height: 0.8f).AddComponent<SceneManager>();
        play.isMainMenu = true;
        play.level = 2;
        Sprite("MoreGames", "moreGames", 0, 0.5f, width: 2, height: 0.8f).AddComponent<MoreGamesLink>().moreGamesLink = "https://example.org/more-games";
        Sprite("Facebook", "facebook", 0, -0.5f, width: 2, height: 0.8f).AddComponent<FaceBookLink>();

        // Each of the three toggles has its own audio source and clip; its On sprite is the same
        // cached instance it starts with, e.g. soundOn.
        var sound = Sprite("Sound", "soundOn", -1.5f, -2.6f, width: 1, height: 1);
        Audio(sound, "menuMusic");
        var soundToggle = sound.AddComponent<bgMusic>();
        (soundToggle.On, soundToggle.Off) = (Art("soundOn"), Art("soundOff"));
        var music = Sprite("Music", "musicOn", 0, -2.6f, width: 1, height: 1);
        Audio(music, "music");
        var musicToggle = music.AddComponent<btnMusicClick>();
        (musicToggle.On, musicToggle.Off) = (Art("musicOn"), Art("musicOff"));
        var mute = Sprite("Mute", "speakerOn", 1.5f, -2.6f, width: 1, height: 1);
        Audio(mute, "ambience");
        var muteToggle = mute.AddComponent<SoundManager>();
        (muteToggle.soundOn, muteToggle.soundOff) = (Art("speakerOn"), Art("speakerOff"));
        var settings = Sprite("Settings", "settingsOn", 1.5f, -3.8f, width: 1, height: 1).AddComponent<Settings>();
        (settings.On, settings.Off) = (Art("settingsOn"), Art("settingsOff"));
        Sprite("Quit", "quit", -1.5f, -3.8f, width: 1, height: 1).AddComponent<mainMenueBtnQuit>();

        // Both dialogs start hidden; their buttons are children, so they hide with the dialog.
        var rateUs = Sprite("RateUsDialog", "rateUsDialog", 0, 0, active: false);
        rateUs.AddComponent<DialogBoxes>();
        Obj("Text", 0, 0.5f, rateUs).AddComponent<_textRatUss>().bubbleStyle = new GUISkin();
        Sprite("Cancel", "cancel", -1, -1.4f, rateUs, 1, 0.6f).AddComponent<btnCancelMainMenu>().Dialog = rateUs;
        Sprite("Exit", "exit", 1, -1.4f, rateUs, 1, 0.6f).AddComponent<ExitBtn>();

        var quit = Sprite("QuitDialog", "quitDialog", 0, 0, active: false);
        quit.AddComponent<DialogBoxes>();
        Obj("Text", 0, 0.5f, quit).AddComponent<_text>().bubbleStyle = new GUISkin();
        Sprite("Yes", "yes", 1, -1.4f, quit, 1, 0.6f).AddComponent<QuitGame>();
        Sprite("No", "no", -1, -1.4f, quit, 1, 0.6f).AddComponent<QuitDialogCancel>().parent = quit;

        // The back-key script gets both dialogs and four win banners, all created inactive.
        var back = camera.AddComponent<EscapeScript>();
        back.isMainMenu = true;
        back.rateUsDialog = rateUs;
        back.quitdialog = quit;
        back.redWins = Banner("RedWins");
        back.greenWins = Banner("GreenWins");
        back.blueWins = Banner("BlueWins");
        back.yellowWins = Banner("YellowWins");
    }

    /// <summary>
    /// Sets the fields On and Off by reflection, so T needs public instance fields of exactly those
    /// names; otherwise GetField gives null and SetValue throws. The first sprite shown is the same
    /// instance as On.
    /// </summary>
    static T Toggle<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        var toggle = Sprite(name, name + "On", x, y, width: 1.8f, height: 0.6f);
        var script = toggle.AddComponent<T>();
        typeof(T).GetField("On").SetValue(script, Art(name + "On"));
        typeof(T).GetField("Off").SetValue(script, Art(name + "Off"));
        return script;
    }

    /// <summary>The way back to the menu: a button, the back key, and the AdMob object the button may use.</summary>
    static void Back(GameObject camera)
    {
        // Both the button and the back key lead to level 1, the main menu.
        Sprite("Back", "back", -2.2f, 4.5f, width: 0.8f, height: 0.6f).AddComponent<SceneManager>().level = 1;
        camera.AddComponent<EscapeScript>().GoToLevel = 1;
        Obj("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
    }

    static void PlayerSelection()
    {
        var camera = Camera();
        Back(camera);
        var humans = new List<GameObject>();
        var nones = new List<GameObject>();
        for (int c = 0; c < 4; c++)
        {
            // Seats at x = -2.1, -0.7, 0.7 and 2.1.
            float x = -2.1f + 1.4f * c;
            var seat = Sprite(Colours[c] + "Seat", "seat" + Colours[c], x, 3.4f, width: 1.2f, height: 1.2f);
            var entries = new[] { "Cpu", "None", "Female", "Male" };
            var newGames = new GameObject[4];
            // Entries are named Cpu, None, Female and Male with sprites such as cpuRed; only Cpu
            // starts active.
            for (int i = 0; i < 4; i++) newGames[i] = Sprite(entries[i], entries[i].ToLower() + Colours[c], 0, 0, seat, active: i == 0);
            // Male then Female per colour, so humans ends with 8 objects and nones with 4, in
            // colour order.
            humans.Add(newGames[3]);
            humans.Add(newGames[2]);
            nones.Add(newGames[1]);
            var selection = seat.AddComponent<UserSelection>();
            (selection.IsRed, selection.IsBlue, selection.IsYellow, selection.IsGreen) = (c == 0, c == 1, c == 2, c == 3);
            selection.newGames = newGames;
            (selection.male, selection.female, selection.droid, selection.none) = (Art("male"), Art("female"), Art("droid"), Art("none"));
            Icon(Colours[c], x, 2.4f);
        }

        var ticks = new GameObject[2];
        var counts = new NumberOfCoins[2];
        for (int i = 0; i < 2; i++)
        {
            // Option 0 is Coins2 at x = -1, option 1 is Coins4 at x = 1.
            var option = Sprite("Coins" + (2 + 2 * i), "coins" + (2 + 2 * i), -1 + 2 * i, 1.4f, width: 1, height: 0.6f);
            ticks[i] = Sprite("On", "tick", 0.4f, 0, option);
            // Only the tick for 4 coins starts visible, matching AppController.NumOfCoins = 4;
            // after the loop each option's own tick is its on sprite and the other tick its off
            // sprite.
            ticks[i].GetComponent<SpriteRenderer>().enabled = i == 1;
            counts[i] = option.AddComponent<NumberOfCoins>();
            counts[i].number = 2 + 2 * i;
        }
        (counts[0].onSprites, counts[0].offSprites) = (new[] { ticks[0] }, new[] { ticks[1] });
        (counts[1].onSprites, counts[1].offSprites) = (counts[0].offSprites, counts[0].onSprites);

        // Six rule toggles in two columns at x = -1.2 and 1.2, rows 0.5, -0.3 and -1.1.
        Toggle<SafeCells>("SafeCells", -1.2f, 0.5f);
        Toggle<KillOpponent>("KillOpponent", 1.2f, 0.5f);
        Toggle<KillingTurn>("KillingTurn", -1.2f, -0.3f);
        Toggle<TurnOnHome>("TurnOnHome", 1.2f, -0.3f);
        Toggle<SixGivesTurn>("SixGivesTurn", -1.2f, -1.1f);
        Toggle<SixBringsCoinOut>("SixBringsCoinOut", 1.2f, -1.1f);

        var boards = Obj("BoardChoice", 0, -2.2f);
        for (int i = 0; i < 2; i++)
        {
            // The options have no size, so no collider; their Button calls NoSelection for the
            // classic board and Selection for the other, and only the classic tick starts active.
            var option = Sprite(i == 0 ? "ClassicBoard" : "OtherBoard", i == 0 ? "board" : "board2", -1 + 2 * i, 0, boards);
            Sprite("Tick", "tick", 0.4f, 0, option, active: i == 0);
            var choice = option.AddComponent<LudoSelection>();
            choice.IsTrueOnSelection = true;
            option.AddComponent<UnityEngine.UI.Button>().onClick.AddListener(i == 0 ? choice.NoSelection : choice.Selection);
        }

        var panel = Sprite("PanelNoHuman", "atLeastOneHuman", 0, 0, active: false);
        // Hidden at start; its new trigger plays a 0.3 s popUp clip with no events.
        panel.AddComponent<Animator>().triggers["new"] = new AnimationClip { name = "popUp", length = 0.3f };
        // Start leads to level 3, the board, and is handed the panel plus the human and none
        // entries of all four seats.
        var start = Sprite("Start", "start", 0, -3.4f, width: 2, height: 0.8f).AddComponent<SceneManager>();
        (start.isTrue, start.level, start.atleastOneHuman) = (true, 3, panel);
        (start.User, start.noneObj) = (humans.ToArray(), nones.ToArray());
    }

    static void Icon(string colour, float x, float y, bool inGame = false)
    {
        // For a known colour name exactly one colour flag is true; isGP is true only when Board
        // calls this.
        var icon = Sprite(colour + "Icon", null, x, y).AddComponent<ShowIconsUserSelection>();
        (icon.isRed, icon.isBlue, icon.isYellow, icon.isGreen, icon.isGP) = (colour == "Red", colour == "Blue", colour == "Yellow", colour == "Green", inGame);
    }
}
