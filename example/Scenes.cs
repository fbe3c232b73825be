// The game's scenes by build index, built from its own scripts with the values the inspector would give.
// Sprites and sounds are blank placeholders with names.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    public static Action Get(int index) => index switch
    {
        0 => Splash,
        1 => MainMenu,
        _ => null,
    };

    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    static Sprite Art(string name)
    {
        if (!sprites.TryGetValue(name, out var sprite)) sprites[name] = sprite = new Sprite(name);
        return sprite;
    }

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
        var g = Obj(name, x, y, parent, active);
        g.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : Art(sprite);
        if (width > 0) g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return g;
    }

    static AudioSource Audio(GameObject g, string clip)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = new AudioClip(clip);
        return source;
    }

    static GameObject Camera()
    {
        var camera = Obj("Main Camera");
        camera.AddComponent<Camera>();
        return camera;
    }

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

        var play = Sprite("Play", "play", 0, 1.5f, width: 2, height: 0.8f).AddComponent<SceneManager>();
        play.isMainMenu = true;
        play.level = 2;
        Sprite("MoreGames", "moreGames", 0, 0.5f, width: 2, height: 0.8f).AddComponent<MoreGamesLink>().moreGamesLink = "https://example.org/more-games";
        Sprite("Facebook", "facebook", 0, -0.5f, width: 2, height: 0.8f).AddComponent<FaceBookLink>();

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

        var back = camera.AddComponent<EscapeScript>();
        back.isMainMenu = true;
        back.rateUsDialog = rateUs;
        back.quitdialog = quit;
        back.redWins = Banner("RedWins");
        back.greenWins = Banner("GreenWins");
        back.blueWins = Banner("BlueWins");
        back.yellowWins = Banner("YellowWins");
    }
}
