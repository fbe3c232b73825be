// Jobs J24 and J28-J31: capture and block, home and the game's end, pause and restart, share, back.
using System.Linq;
using UnityEngine;
using Xunit;
using static BoardTests;
using static Game;
using State = UserSelection.PlayerState;

public class EndGameTests
{
    /// <summary>Red, a human, rolls these values and moves the pawn by the first.</summary>
    static void RedMoves(string pawn, int first, int second)
    {
        // Both dice values are fixed before anything is clicked, so each caller sets the move's
        // length.
        Roll("DiceRed", first, second);
        // The pawn is tapped, then the Dice1 entry under its Choice child, which applies the first
        // value. The 1.2-second wait lets the move finish before callers assert.
        Run("click " + pawn, "click " + pawn + "/Choice/Dice1", "wait 1.2");
    }

    [Fact]
    public void J24_EndingOnAnOpponentSendsItHomeWithABonusOf20()
    {
        RedAgainstBlue();
        var home = Find("Blue1").transform.position.ToString();
        Place("Blue1", 4);
        Place("Red1", 1);
        // Red1 on 1 moved by the first value, 3, lands on 4, which is Blue1's tile; the second
        // value, 2, goes unused.
        RedMoves("Red1", 3, 2);
        Assert.Equal(4, Pawn("Red1").CurrentTilePosition);
        Assert.Equal(-1, Pawn("Blue1").CurrentTilePosition);
        Assert.Equal(home, Find("Blue1").transform.position.ToString());
        Assert.True(Printed("audio: Blue1 plays pawnKilled"));
        Assert.True(Find("FireWorks").activeSelf);
        // The capture bonus shows in DiceRandomNumber, which then holds 20 instead of a rolled
        // value.
        Assert.Equal(20, AppController.DiceRandomNumber);
        // After 1.5 seconds the fireworks are gone, while the turn stays with Red and its pawn
        // takes input again, so a capture earns another move.
        Run("wait 1.5");
        Assert.Null(GameObject.Find("FireWorks"));
        Assert.Equal(Coin.PawnType.Red, Coin.CurrentTurn);
        Assert.True(Pawn("Red1").TakeInput);
    }

    [Fact]
    public void J24_NoCaptureOnASafePosition()
    {
        RedAgainstBlue();
        Place("Blue1", 9);
        Place("Red1", 6);
        // Red1 on 6 plus 3 reaches 9, which is Blue1's tile, yet both stay on 9 and no kill is
        // printed, so 9 counts as safe.
        RedMoves("Red1", 3, 2);
        Assert.Equal((9, 9), (Pawn("Red1").CurrentTilePosition, Pawn("Blue1").CurrentTilePosition));
        Assert.False(Printed("pawnKilled"));
    }

    [Fact]
    public void J24_TwoOwnPawnsOnATileBlockIt()
    {
        RedAgainstBlue();
        Place("Red2", 8);
        Place("Red1", 6);
        // Red1 on 6 plus 2 joins Red2 on 8, which blocks tile 8.
        RedMoves("Red1", 2, 1);
        Assert.Contains(8, Manager.blockedIndexes);
        Assert.True(Pawn("Red1").isPathBlocker && Pawn("Red2").isPathBlocker);

        Place("Blue1", 6);
        // The turn and Blue's state are set directly, so the dice handler runs for a human Blue
        // without a roll.
        Coin.CurrentTurn = Coin.PawnType.Blue;
        UserSelection.BluePlayerState = State.User;
        (AppController.DiceRandomNumber, AppController.DiceRandomNUmber2) = (3, 1);
        // From 6, the first value, 3, would pass the block on 8 to reach 9, so that choice stays
        // off; the second, 1, stops on 7 and stays open.
        Manager.TurnFlowDiceRolled();
        Assert.False(Pawn("Blue1").TakeInput);
        Assert.True(Pawn("Blue1").TakeInput2);
    }

    [Fact]
    public void J28_APawnReachingHomeGivesFireworksABonusOf10AndTheRateUsPrompt()
    {
        RedAgainstBlue();
        Place("Red1", 56);
        Pawn("Red1").isOnFinalPath = true;
        // 56 plus the first value, 2, gives 58, the tile Finish also uses as Red's last.
        RedMoves("Red1", 2, 1);
        Assert.Equal(58, Pawn("Red1").CurrentTilePosition);
        Assert.True(Find("FireWorks").activeSelf);
        Assert.Equal(10, AppController.DiceRandomNumber);
        Assert.False(Get<Collider2D>("Red1").enabled);
        Assert.True(Find("RateUsPrompt").activeSelf);
        Assert.True(AppController._isDialogue);
        Run("back");
        Assert.Null(GameObject.Find("RateUsPrompt"));
        Assert.False(AppController._isDialogue);
        Assert.Equal(3, Engine.scene);
    }

    [Fact]
    public void J28_NoRateUsPromptOnceRated()
    {
        Start(prefs: "RateUs=1");
        // The game is set up from launch rather than by RedAgainstBlue, so RateUs=1 is in the
        // prefs from the start; one RedSeat tap makes Red human.
        Run("wait 5", "click Play", "click RedSeat", "click Start");
        Place("Red1", 56);
        Pawn("Red1").isOnFinalPath = true;
        RedMoves("Red1", 2, 1);
        Assert.Equal(58, Pawn("Red1").CurrentTilePosition);
        Assert.Null(GameObject.Find("RateUsPrompt"));
    }

    /// <summary>Every pawn of the colour home; its last one reports it.</summary>
    static void Finish(string colour, int final)
    {
        // All four pawns go to the final tile, but only the fourth reports reaching home, so the
        // end-of-colour handling runs once.
        foreach (var i in Enumerable.Range(1, 4)) Place(colour + i, final);
        Pawn(colour + "4").ReachedHome();
    }

    [Fact]
    public void J28_AColourWithAllPawnsHomeWinsWhileAHumanPlaysOn()
    {
        // Final tiles step by 6 from Red's 58: Blue 64, Yellow 70, Green 76.
        foreach (var (colour, final) in new[] { ("Blue", 64), ("Yellow", 70), ("Green", 76) })
        {
            Chosen(State.User, State.Cpu, State.Cpu, State.Cpu);
            Finish(colour, final);
            Assert.True(Find(colour + "Wins").activeSelf);
            // While a human still plays, a finished colour only shows its banner and the game is
            // not over.
            Assert.False(AppController.IsGameOver);
            Assert.Null(GameObject.Find("GameOverDialogue"));
        }
        Chosen(State.Cpu, State.User, State.None, State.Cpu);
        Finish("Red", 58);
        Assert.True(Find("RedWins").activeSelf);
        Assert.Equal(1, AppController.playersLeft);
    }

    [Fact]
    public void J28_TheGameIsOverWhenNoHumanPlaysOn()
    {
        Chosen(State.User, State.Cpu, State.Cpu, State.None);
        // Red is marked cleared before Blue finishes, which by the test's name leaves no human
        // playing, so Blue's finish ends the game.
        AppController.isRedCleared = true;
        Finish("Blue", 64);
        Assert.True(Find("GameOverDialogue").activeSelf);
        Assert.True(AppController.IsGameOver);
        Assert.Null(GameObject.Find("BlueWins"));
    }

    [Fact]
    public void J28_TwoPlayersEndWhenTheFirstColourIsHome()
    {
        RedAgainstBlue();
        Finish("Blue", 64);
        Assert.True(Find("GameOverDialogue").activeSelf);
        Assert.Null(GameObject.Find("BlueWins"));
    }

    [Fact]
    public void J28_TheNextGameStartsWithNoColourFinished()
    {
        Chosen(State.User, State.Cpu, State.Cpu, State.None);
        Finish("Red", 58);
        Assert.True(AppController.IsGameOver);
        // The asserts below expect Blue's finish to act as in a fresh game, so the game-over state
        // and Red's finish must not outlast the restart.
        Run("click Pause", "click PauseDialog/Restart");
        Finish("Blue", 64);
        Assert.True(Find("BlueWins").activeSelf);
        Assert.False(AppController.IsGameOver);
    }

    [Fact]
    public void J29_PauseBlocksTheBoardAndBackClosesIt()
    {
        RedAgainstBlue();
        Run("click Pause");
        Assert.True(Find("PauseDialog").activeSelf);
        Assert.True(AppController._isDialogue);
        // While paused, a dice tap plays no roll sound; after back the same tap does, and the
        // single load line shows that back only closed the dialog.
        Run("click DiceRed", "wait 1.2");
        Assert.False(Printed("plays diceRoll"));
        Run("back");
        Assert.False(AppController._isDialogue);
        Assert.Null(GameObject.Find("PauseDialog"));
        Run("click DiceRed", "wait 1.2");
        Assert.True(Printed("audio: DiceRed plays diceRoll"));
        Assert.Single(Engine.Lines, "scene 3 loaded");
    }

    [Fact]
    public void J29_RestartLoadsItsLevel()
    {
        RedAgainstBlue();
        Run("click Pause", "click PauseDialog/Restart");
        Assert.Equal(2, Engine.Lines.Count(l => l == "scene 3 loaded"));
        Run("click Pause", "click PauseDialog/Menu");
        Assert.True(Printed("ad: Chartboost interstitial at Main Menu"));
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void J29_RestartToTheMenuShowsNoAdOnceAdsAreRemoved()
    {
        Seated(State.User, State.Cpu, State.None, State.None);
        // Prefs are rewritten after the game is running, so RemoveAds is expected to be read when
        // Menu is tapped.
        System.IO.File.WriteAllText(System.IO.Path.Combine(Application.persistentDataPath, "prefs.txt"), "RemoveAds=1");
        Run("click Pause", "click PauseDialog/Menu");
        Assert.False(Printed("ad:"));
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void J30_ShareSendsTheScreenshotAndMessageThenRestoresTheLists()
    {
        RedAgainstBlue();
        Run("click Share");
        Assert.Null(GameObject.Find("Pause"));
        Assert.NotNull(GameObject.Find("ShareBanner"));
        Run("wait 0.5");
        // 1440x2560 is twice the 720x1280 screen that Game.Start sets.
        Assert.True(Printed("screenshot: " + System.IO.Path.Combine(Application.persistentDataPath, "screenshot.png") + " (1440x2560)"));
        Assert.True(Printed("audio: Share plays shutter"));
        // Single throws unless exactly one device start line was printed, so the chooser and send
        // actions must share one intent.
        var intent = Engine.Lines.Single(l => l.StartsWith("device: starts"));
        Assert.Contains("action=android.intent.action.CHOOSER", intent);
        Assert.Contains("action=android.intent.action.SEND", intent);
        Assert.Contains("type=image/png", intent);
        Assert.Contains("android.intent.extra.TEXT=Come and beat my score on this board game!\\n\\nhttps://example.org/board-game", intent);
        Assert.Contains("android.intent.extra.STREAM=file://" + System.IO.Path.Combine(Application.persistentDataPath, "screenshot.png"), intent);
        Run("wait 1");
        Assert.NotNull(GameObject.Find("Pause"));
        Assert.Null(GameObject.Find("ShareBanner"));
    }

    [Fact]
    public void J31_BackWithNoDialogOpenStaysOnTheBoard()
    {
        RedAgainstBlue();
        Run("back");
        Assert.Equal(3, Engine.scene);
        Assert.Single(Engine.Lines, "scene 3 loaded");
    }
}
