// Jobs J13-J18: the player selection scene, reached from the start or loaded directly.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class PlayerSelectionTests
{
    /// <summary>
    /// Starts from launch, waits 5 seconds and taps Play, asserting that scene 2 loaded before the
    /// test goes on.
    /// </summary>
    static void FromTheStart()
    {
        Start();
        Run("wait 5", "click Play");
        Assert.Equal(2, Engine.scene);
    }

    /// <summary>
    /// Single throws unless exactly one of the seat's first four children is active, so this also
    /// checks that only one entry shows.
    /// </summary>
    static string Shown(string seat) => Enumerable.Range(0, 4).Select(i => Find(seat).transform.GetChild(i).gameObject)
        .Single(g => g.activeSelf).name;

    [Fact]
    public void J13_SeatTapsCycleCpuMaleFemaleNone()
    {
        FromTheStart();
        Run("wait 0.3");
        Assert.Equal(UserSelection.PlayerState.Cpu, UserSelection.RedPlayerState);
        Assert.Equal(("Cpu", "droid", "droid"), (Shown("RedSeat"), AppController.redUserIcon.name, Sprite("RedIcon")));
        // Male and Female are both User states; each step checks the state, the shown entry, the
        // stored icon name and the seat's icon sprite.
        var steps = new[]
        {
            (UserSelection.PlayerState.User, "Male", "male"), (UserSelection.PlayerState.User, "Female", "female"),
            (UserSelection.PlayerState.None, "None", "none"), (UserSelection.PlayerState.Cpu, "Cpu", "droid"),
        };
        foreach (var (state, entry, icon) in steps)
        {
            Run("click RedSeat");
            Assert.Equal((state, entry, icon, icon), (UserSelection.RedPlayerState, Shown("RedSeat"), AppController.redUserIcon.name, Sprite("RedIcon")));
        }
        Assert.Equal(UserSelection.PlayerState.Cpu, UserSelection.BluePlayerState);
        // One tap makes Green a male human, so Green also starts as Cpu.
        Run("click GreenSeat");
        Assert.Equal((UserSelection.PlayerState.User, "male"), (UserSelection.GreenPlayerState, Sprite("GreenIcon")));
    }

    [Fact]
    public void J14_CoinCountTapSetsTheCountAndTicks()
    {
        FromTheStart();
        // Each count tap sets NumOfCoins and moves the tick, so Coins4 clears the tick on Coins2.
        Run("click Coins2");
        Assert.Equal(2, AppController.NumOfCoins);
        Assert.True(Get<SpriteRenderer>("Coins2/On").enabled);
        Assert.False(Get<SpriteRenderer>("Coins4/On").enabled);
        Run("click Coins4");
        Assert.Equal(4, AppController.NumOfCoins);
        Assert.False(Get<SpriteRenderer>("Coins2/On").enabled);
    }

    [Fact]
    public void J15_RuleTogglesFlipTheirFlagsAndTicks()
    {
        Start();
        // TurnOnKilling is set before the scene loads, so its tick at load shows that the scene
        // reads the flags on entry.
        AppController.TurnOnKilling = true;
        Run("wait 5", "click Play");
        Assert.True(Get<SpriteRenderer>("KillingTurn").enabled);
        Assert.False(Get<SpriteRenderer>("SafeCells").enabled);
        var flags = new (string toggle, System.Func<bool> flag)[]
        {
            ("SafeCells", () => AppController.ShowSafeCell), ("KillOpponent", () => AppController.MustKillAnOpponent),
            ("KillingTurn", () => AppController.TurnOnKilling), ("TurnOnHome", () => AppController.TurnOnReachingHome),
            ("SixGivesTurn", () => AppController.SixGivesAnotherTurn), ("SixBringsCoinOut", () => AppController.SixAlsoBringsCoinOut),
        };
        // Each toggle must flip its flag and tick together, and a second tap with _isDialogue set
        // must leave the flag as it was.
        foreach (var (toggle, flag) in flags)
        {
            bool before = flag();
            Run("click " + toggle);
            Assert.Equal(!before, flag());
            Assert.Equal(!before, Get<SpriteRenderer>(toggle).enabled);
            AppController._isDialogue = true;
            Run("click " + toggle);
            AppController._isDialogue = false;
            Assert.Equal(!before, flag());
        }
    }

    [Fact]
    public void J16_BoardChoiceSetsIsLudo2AndMovesTheTick()
    {
        FromTheStart();
        // Picking the other board sets IsLudo2, and the tick follows the chosen board.
        Run("click BoardChoice/OtherBoard");
        Assert.True(AppController.IsLudo2);
        Assert.NotNull(GameObject.Find("OtherBoard/Tick"));
        Assert.Null(GameObject.Find("ClassicBoard/Tick"));
        Run("click BoardChoice/ClassicBoard");
        Assert.False(AppController.IsLudo2);
        Assert.NotNull(GameObject.Find("ClassicBoard/Tick"));
        Assert.Null(GameObject.Find("OtherBoard/Tick"));
    }

    [Fact]
    public void J17_StartWithAHumanAndTwoSeatsLoadsTheBoard()
    {
        FromTheStart();
        Run("click RedSeat");
        // Three taps take a seat from Cpu through Male and Female to None, leaving Red and Blue.
        foreach (var seat in new[] { "YellowSeat", "GreenSeat" }) Run("click " + seat, "click " + seat, "click " + seat);
        // playersLeft is preset to 3, so the 0 afterwards shows that Start resets it.
        AppController.playersLeft = 3;
        // Only a press is sent: Start loads the board on press, without a release.
        Engine.Touch(Find("Start"), true);
        Assert.Equal(2, AppController.numberOfPlayers);
        Assert.Equal(0, AppController.playersLeft);
        Assert.Equal(3, Engine.scene);
    }

    [Fact]
    public void J17_StartWithoutAHumanShowsThePanelUntil2Point3SecondsAfterTheLastTap()
    {
        FromTheStart();
        Run("click Start");
        Assert.True(Find("PanelNoHuman").activeSelf);
        // The panel shows at 0 seconds; a tap at 2 seconds restarts its timer, so at 4.0 it is
        // still up and it is gone by 4.3, 2.3 seconds after that tap.
        Run("wait 2", "click Start", "wait 2");
        Assert.NotNull(GameObject.Find("PanelNoHuman"));
        Run("wait 0.3");
        Assert.Null(GameObject.Find("PanelNoHuman"));
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void J17_StartWithOneSeatFilledShowsThePanel()
    {
        FromTheStart();
        Run("click RedSeat");
        // Three taps each leave Blue, Yellow and Green on None, so only Red is seated.
        foreach (var seat in new[] { "BlueSeat", "YellowSeat", "GreenSeat" }) Run("click " + seat, "click " + seat, "click " + seat);
        Run("click Start");
        Assert.Equal(1, AppController.numberOfPlayers);
        Assert.NotNull(GameObject.Find("PanelNoHuman"));
        Assert.Equal(2, Engine.scene);
    }

    [Fact]
    public void J18_BackShowsTheCachedChartboostAdThenLoadsTheMenu()
    {
        FromTheStart();
        // Reaching this scene through the menu caches the Chartboost ad, so that ad is shown and
        // AdMob is not.
        Run("click Back");
        Assert.True(Printed("ad: Chartboost interstitial at Main Menu"));
        Assert.False(Printed("ad: AdMob"));
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void J18_BackWithNoAdCachedCachesOneAndShowsAdMob()
    {
        // Loading scene 2 directly skips the menu, so no ad is cached: AdMob is shown and a
        // main-menu ad gets cached instead.
        Start(scene: 2);
        Run("click Back");
        Assert.True(Printed("ad: AdMob interstitial"));
        Assert.True(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.MainMenu));
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void J18_BackWithAdsRemovedShowsNoAd()
    {
        Start(scene: 2, prefs: "RemoveAds=1");
        Run("click Back");
        Assert.False(Printed("ad:"));
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void J18_BackKeyLoadsTheMenu()
    {
        Start(scene: 2);
        Run("back");
        Assert.Equal(1, Engine.scene);
    }
}
