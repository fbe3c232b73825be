// Jobs J1-J12: the splash, the screen set-up and the main menu, from the start.
using ChartboostSDK;
using UnityEngine;
using Xunit;
using static Game;

public class MainMenuTests
{
    /// <summary>
    /// Starts a fresh run and waits 5.1 seconds, just past the five-second splash, so the menu
    /// scene is loaded.
    /// </summary>
    static void Menu(string prefs = "")
    {
        Start(prefs: prefs);
        Run("wait 5.1");
    }

    [Fact]
    public void J1_SplashLoadsTheMenuAfterFiveSeconds()
    {
        Start();
        // At 4.9 seconds the splash is still up; 0.2 more crosses five seconds and scene 1 loads.
        Run("wait 4.9");
        Assert.Equal(0, Engine.scene);
        Run("wait 0.2");
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void J2_ScreenSetUp()
    {
        // Other values are set before Start, so the asserts show that the splash itself sets
        // portrait and a sleep timeout of -1.
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        Start();
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Equal(-1, Screen.sleepTimeout);
        // 0.5625 is 720/1280, the screen size Start sets; an aspect forced to 1 is corrected
        // within 0.1 seconds.
        Camera.main.aspect = 1;
        Run("wait 0.1");
        Assert.Equal(0.5625f, Camera.main.aspect);

        var orientation = Find("Orientation");
        // With isPotrait cleared, disabling and re-enabling the object makes it apply
        // LandscapeLeft on enable.
        orientation.GetComponent<PotraitKroScreneko>().isPotrait = false;
        orientation.SetActive(false);
        orientation.SetActive(true);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);

        (Screen.width, Screen.sleepTimeout) = (800, 0);
        // Width 800 would give 800/1280 = 0.625, yet 0.5625 is expected after the menu loads and
        // the timeout is set back to -1, so both are reapplied on the scene change.
        Run("wait 5");
        Assert.Equal(1, Engine.scene);
        Assert.Equal(0.5625f, Camera.main.aspect);
        Assert.Equal(-1, Screen.sleepTimeout);
    }

    [Fact]
    public void J3_PlayCachesAdsAndLoadsPlayerSelection()
    {
        Menu();
        // All four interstitial locations are cached on reaching the menu.
        Assert.True(Chartboost.hasInterstitial(CBLocation.Static) && Chartboost.hasInterstitial(CBLocation.MainMenu)
            && Chartboost.hasInterstitial(CBLocation.GameLoopEnd) && Chartboost.hasInterstitial(CBLocation.Rev));
        // Play is ignored while _isDialogue is set and works once it is cleared.
        AppController._isDialogue = true;
        Run("click Play");
        Assert.Equal(1, Engine.scene);
        AppController._isDialogue = false;
        Run("click Play");
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void J3_NoAdsAreCachedOnceAdsAreRemoved()
    {
        Menu("RemoveAds=1");
        Assert.False(Chartboost.hasInterstitial(CBLocation.MainMenu));
    }

    [Fact]
    public void J4_BackOpensAndClosesTheRateUsDialogUntilRated()
    {
        Menu();
        Run("back");
        Assert.True(Find("RateUsDialog").activeSelf);
        Assert.True(EscapeScript.isRatus);
        Run("back");
        Assert.Null(GameObject.Find("RateUsDialog"));
        Assert.False(EscapeScript.isRatus);

        // Engine.Objects[0] is taken to hold the EscapeScript; with its blueWins banner active,
        // back closes the banner and opens no rate dialog.
        Engine.Objects[0].GetComponent<EscapeScript>().blueWins.SetActive(true);
        Run("back");
        Assert.Null(GameObject.Find("BlueWins"));
        Assert.Null(GameObject.Find("RateUsDialog"));
    }

    [Fact]
    public void J4_BackOpensTheQuitDialogOnceRated()
    {
        // Once rated, back opens the quit dialog instead of the rate dialog.
        Menu("Rated=1");
        Run("back");
        Assert.True(Find("QuitDialog").activeSelf);
        Assert.Null(GameObject.Find("RateUsDialog"));
        Run("back");
        Assert.Null(GameObject.Find("QuitDialog"));
    }

    [Fact]
    public void J5_RateUsDialogBlocksTheMenuAndCancels()
    {
        Menu();
        Run("back");
        Assert.True(AppController._isDialogue);
        // StartsWith compares the label's text exactly, double space and line break included.
        Assert.Contains(Engine.Labels, l => l.StartsWith("Do you like  \nOur Game ?"));
        // While the dialog is open, link and Play taps print no address and leave scene 1 loaded.
        Run("click Facebook", "click Play");
        Assert.False(Printed("open url"));
        Assert.Equal(1, Engine.scene);
        Run("click RateUsDialog/Cancel");
        Assert.Null(GameObject.Find("RateUsDialog"));
        Assert.False(EscapeScript.isRatus);
        Assert.False(AppController._isDialogue);
    }

    [Fact]
    public void J5_ExitQuitsUnlessTheExitDialogIsFlagged()
    {
        Menu();
        Run("back");
        // Exit does nothing while isExitDialoge is set and quits once it is cleared.
        AppController.isExitDialoge = true;
        Run("click RateUsDialog/Exit");
        Assert.False(Engine.quit);
        AppController.isExitDialoge = false;
        Run("click RateUsDialog/Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void J6_QuitDialogYesQuits()
    {
        Menu("Rated=1");
        Run("back");
        Assert.Contains(Engine.Labels, l => l.StartsWith("Are you sure \nYou want to \n    Quit"));
        Run("click QuitDialog/Yes");
        Assert.False(Engine.Objects[0].GetComponent<EscapeScript>().quitdialog.activeSelf);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void J6_QuitDialogCancelActsOnRelease()
    {
        Menu("Rated=1");
        Run("back");
        // true presses and false releases: the dialog stays open on press and closes only on
        // release.
        Engine.Touch(Find("QuitDialog/No"), true);
        Assert.True(Find("QuitDialog").activeSelf);
        // The line count taken before release lets GetRange check that the click sound came from
        // the release.
        int printed = Engine.Lines.Count;
        Engine.Touch(Find("QuitDialog/No"), false);
        Assert.Null(GameObject.Find("QuitDialog"));
        Assert.False(EscapeScript.isRatus);
        Assert.Contains("audio: plays click", Engine.Lines.GetRange(printed, Engine.Lines.Count - printed));
    }

    [Fact]
    public void J7_QuitButtonQuits()
    {
        Menu();
        Run("click Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void J8_LinksOpenTheirAddressesUnlessADialogIsFlagged()
    {
        Menu();
        AppController._isDialogue = true;
        AppController.isDialogue = true;
        Run("click Facebook", "click MoreGames");
        Assert.False(Printed("open url"));
        AppController._isDialogue = false;
        AppController.isDialogue = false;
        Run("click Facebook", "click MoreGames");
        Assert.True(Printed("open url: https://www.facebook.com/"));
        Assert.True(Printed("open url: https://example.org/more-games"));
    }

    [Fact]
    public void J9_SoundToggleFollowsIsSound()
    {
        Menu();
        Assert.True(Printed("audio: Sound plays menuMusic"));
        Run("click Sound");
        Assert.False(AppController.isSound);
        Assert.Equal("soundOff", Sprite("Sound"));
        // The stop must be the very last line, so nothing plays after it on that tap.
        Assert.Equal("audio: Sound stops", Engine.Lines[^1]);
        // With isRatus set the tap is ignored and isSound stays off.
        EscapeScript.isRatus = true;
        Run("click Sound");
        Assert.False(AppController.isSound);
        EscapeScript.isRatus = false;
        Run("click Sound");
        Assert.True(AppController.isSound);
        Assert.Equal("soundOn", Sprite("Sound"));
        // Turning sound back on restarts the menu music and then plays the click sound, in that
        // order.
        Assert.Equal(new[] { "audio: Sound plays menuMusic", "audio: plays click" }, Engine.Lines.GetRange(Engine.Lines.Count - 2, 2));
    }

    [Fact]
    public void J10_MusicToggleFollowsIsMusic()
    {
        Start();
        // isMusic is cleared after Start but before the menu loads, so the menu's toggle picks it
        // up when it starts.
        AppController.isMusic = false;
        Run("wait 5.1");
        Assert.Equal("musicOff", Sprite("Music"));
        Assert.True(Printed("audio: Music stops"));
        Run("click Music");
        Assert.True(AppController.isMusic);
        Assert.Equal("musicOn", Sprite("Music"));
        Assert.True(Printed("audio: Music plays music"));
        Run("click Music");
        Assert.False(AppController.isMusic);
        Assert.Equal("musicOff", Sprite("Music"));
    }

    [Fact]
    public void J11_MuteToggleMutesItsSource()
    {
        Menu();
        Run("click Mute");
        Assert.True(Get<AudioSource>("Mute").mute);
        Assert.Equal("speakerOff", Sprite("Mute"));
        Run("click Mute");
        Assert.False(Get<AudioSource>("Mute").mute);
        Assert.Equal("speakerOn", Sprite("Mute"));
    }

    [Fact]
    public void J12_SettingsShowsOffOnlyOnTheFrameOfATap()
    {
        Menu();
        // The off sprite lasts only while pressed and switches back on release.
        Engine.Touch(Find("Settings"), true);
        Assert.Equal("settingsOff", Sprite("Settings"));
        Engine.Touch(Find("Settings"), false);
        Assert.Equal("settingsOn", Sprite("Settings"));
    }

    [Fact]
    public void ATapOnADisabledColliderOrBesideOneOrAReleaseIsNoClick()
    {
        Menu();
        // A tap on a disabled collider, a tap on the background and a bare release on Play are all
        // checked to do nothing.
        Get<Collider2D>("Quit").enabled = false;
        Run("click Quit", "click Background");
        Assert.False(Engine.quit);
        Assert.False(Printed("open url"));
        Engine.Touch(Find("Play"), false);
        Assert.Equal(1, Engine.scene);
    }
}
