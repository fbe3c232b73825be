// Jobs J19-J23 and J25-J27: the board's set-up, turns, dice, pawns and CPU play, and the rules they rest on.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;
using State = UserSelection.PlayerState;

public class BoardTests
{
    /// <summary>From the start to the board, after the given taps in the player selection scene.</summary>
    internal static void ToBoard(params string[] taps)
    {
        Start();
        Run("wait 5", "click Play");
        Run(taps.Select(t => "click " + t).ToArray());
        Run("click Start");
        // The board is build scene 3; this check stops a test at once when the taps did not end on
        // the board.
        Assert.Equal(3, Engine.scene);
    }

    /// <summary>Red human, blue CPU, yellow and green empty.</summary>
    internal static void RedAgainstBlue(params string[] more) =>
        ToBoard(new[] { "RedSeat", "YellowSeat", "YellowSeat", "YellowSeat", "GreenSeat", "GreenSeat", "GreenSeat" }.Concat(more).ToArray());

    /// <summary>From the start to the board with these seats, tapped in the player selection scene.</summary>
    internal static void Chosen(params State[] seats) =>
        ToBoard(seats.SelectMany((s, c) => Enumerable.Repeat(Scenes.Colours[c] + "Seat", s == State.User ? 1 : s == State.None ? 3 : 0)).ToArray());

    /// <summary>The board loaded directly with these seats, its Start run.</summary>
    internal static void Seated(State red, State blue, State yellow, State green)
    {
        // Loading scene 3 directly skips the selection scene, so the static player states set on
        // the next line are the only seat choice the board sees.
        Start(prefs: "RateUs=1");
        (UserSelection.RedPlayerState, UserSelection.BluePlayerState, UserSelection.YellowPlayerState, UserSelection.GreenPlayerState) = (red, blue, yellow, green);
        Engine.LoadScene(3);
        // One Step runs the board scripts' Start before their first Update, which is why Seated
        // can promise Start has run.
        Engine.Step();
    }

    /// <summary>A tap on the dice; the values it rolls are replaced by these before the turn logic reads them.</summary>
    internal static void Roll(string dice, int first, int second)
    {
        // Roll is only the tap; Rolled does the waiting and the value swap, so a CPU's own roll
        // can use Rolled alone.
        Run("click " + dice);
        Rolled(dice, first, second);
    }

    /// <summary>Waits for the dice's roll and replaces its values before the turn logic reads them.</summary>
    internal static void Rolled(string dice, int first, int second)
    {
        // Counting the lines, not just looking for one, is needed because earlier rolls of the
        // same dice already printed it; the loop steps until one more appears, meaning this roll
        // has started.
        int rolls = Engine.Lines.Count(l => l == "audio: " + dice + " plays diceRoll");
        while (Engine.Lines.Count(l => l == "audio: " + dice + " plays diceRoll") == rolls) Engine.Step();
        (AppController.DiceRandomNumber, AppController.DiceRandomNUmber2) = (first, second);
        // A wait of 0.55 seconds lets the roll finish and the turn logic read the swapped values,
        // so every Roll or Rolled call returns with the move choices already offered.
        Run("wait 0.55");
    }

    /// <summary>
    /// Single throws unless exactly one object has the name, so a misspelt or duplicated pawn fails
    /// the test at once.
    /// </summary>
    internal static Coin Pawn(string name) => Engine.Objects.Single(o => o.name == name).GetComponent<Coin>();
    /// <summary>
    /// Tiles are found by an object named after their number, e.g. tile 5 is the object "5".
    /// </summary>
    internal static GameObject TileObject(int n) => Engine.Objects.Single(o => o.name == n.ToString());
    internal static Vector3 Tile(int n) => TileObject(n).transform.position;
    internal static GameManager Manager => Get<GameManager>("GameManager");

    /// <summary>
    /// Tile index, temporary tile and tile object are set together, then the pawn is moved onto the
    /// tile, so a test can start it mid-board without walking there.
    /// </summary>
    internal static void Place(string pawn, int tile)
    {
        var coin = Pawn(pawn);
        (coin.CurrentTilePosition, coin.TempCurrentTile, coin.obj) = (tile, tile, TileObject(tile));
        coin.transform.position = Tile(tile);
    }

    [Fact]
    public void J19_SetUpShowsTheSeatedColours()
    {
        // The extra tap picks the other board, which the checks below expect to show the "board2"
        // sprite.
        RedAgainstBlue("BoardChoice/OtherBoard");
        Run("wait 0.3");
        Assert.True(Get<Collider2D>("Red1").enabled);
        Assert.False(Get<Collider2D>("Blue1").enabled);
        Assert.True(Get<SpriteRenderer>("Blue4").enabled);
        Assert.False(Get<SpriteRenderer>("Yellow1").enabled);
        // None of the first eight safe-cell markers may show with these settings.
        Assert.All(Enumerable.Range(0, 8), i => Assert.False(Find("SafeCells").transform.GetChild(i).GetComponent<SpriteRenderer>().enabled));
        Assert.Equal(("User", "Cpu", "None"), (ShownBadge("RedBadge"), ShownBadge("BlueBadge"), ShownBadge("GreenBadge")));
        Assert.Equal(Color.grey, Get<SpriteRenderer>("YellowYard").color);
        Assert.Equal(Color.white, Get<SpriteRenderer>("BlueYard").color);
        Assert.Equal("board2", Sprite("Board"));
        // Comparing strings rounds both sides to two decimals, so (-0.543, -0.837) only has to
        // come out as (-0.54, -0.84).
        Assert.Equal(new Vector3(-0.543f, -0.837f, 0).ToString(), Find("TileParent/5").transform.localPosition.ToString());
        Assert.Equal(("male", "droid"), (Sprite("RedIcon"), Sprite("BlueIcon")));
    }

    /// <summary>
    /// Exactly one of the badge's first three children must be active, or Single throws; its name,
    /// such as "User", is the seat state shown.
    /// </summary>
    static string ShownBadge(string badge) => Enumerable.Range(0, 3).Select(i => Find(badge).transform.GetChild(i).gameObject).Single(g => g.activeSelf).name;

    [Fact]
    public void J20_RedHumanWaitsForATapWhileACpuRedRollsByItself()
    {
        RedAgainstBlue();
        Run("wait 2");
        // With a human red, two seconds pass without any roll: the dice waits, and only red's dice
        // takes taps.
        Assert.True(AppController.isDiceReadyToRoll);
        Assert.False(Printed("plays diceRoll"));
        Assert.True(Get<Collider2D>("DiceRed").enabled);
        Assert.False(Manager.DiceBlue.GetComponent<Collider2D>().enabled);
        Assert.False(Manager.DiceYellow.GetComponent<Collider2D>().enabled);

        // Seating red as a CPU disables its dice collider, and the CPU then rolls within 1.1
        // seconds without a tap.
        Seated(State.Cpu, State.Cpu, State.None, State.None);
        Assert.False(Get<Collider2D>("DiceRed").enabled);
        Run("wait 1.1");
        Assert.True(Printed("audio: DiceRed plays diceRoll"));
    }

    [Fact]
    public void J20_ANoneRedIsSkipped()
    {
        Seated(State.None, State.User, State.Cpu, State.None);
        Assert.Equal(Coin.PawnType.Blue, Coin.CurrentTurn);
        // GameObject.Find skips inactive objects, so a null for DiceRed means red's dice is hidden
        // and blue starts.
        Assert.NotNull(GameObject.Find("DiceBlue"));
        Assert.Null(GameObject.Find("DiceRed"));
    }

    [Fact]
    public void J21_ATapOnTheReadyDiceRollsTwoValues()
    {
        RedAgainstBlue();
        // While the dialogue flag is set, a tap on the dice rolls nothing and the value stays 0.
        AppController._isDialogue = true;
        Run("click DiceRed", "wait 1.2");
        Assert.Equal(0, AppController.DiceRandomNumber);
        AppController._isDialogue = false;
        Run("click DiceRed", "wait 0.5");
        Assert.True(Get<SpriteRenderer>("DiceRed/Rolling1").enabled);
        // Four samples 0.1 seconds apart must show more than one face, so the rolling sprite
        // really changes during the roll.
        var faces = Enumerable.Range(0, 4).Select(_ => { Run("wait 0.1"); return Sprite("DiceRed/Rolling1"); }).Distinct().Count();
        Assert.True(faces > 1);
        Run("wait 0.2");
        int first = AppController.DiceRandomNumber, second = AppController.DiceRandomNUmber2;
        Assert.InRange(first, 1, 6);
        Assert.InRange(second, 1, 6);
        Assert.Equal(("dice" + first, "dice" + second), (Sprite("DiceRed/Face1"), Sprite("DiceRed/Face2")));
        Assert.False(Get<SpriteRenderer>("DiceRed/Rolling1").enabled);
        Assert.Equal("audio: DiceRed plays diceRoll", Engine.Lines.Last(l => l.StartsWith("audio")));
    }

    [Fact]
    public void J22_AFiveBringsAPawnOutAtItsStart()
    {
        RedAgainstBlue();
        Roll("DiceRed", 2, 5);
        // Names of exactly four letters pick Red1 to Red4 out of the other Red objects; a five
        // lights all four pawns as choices.
        Assert.All(Engine.Objects.Where(o => o.name.StartsWith("Red") && o.name.Length == 4), o => Assert.True(o.GetComponent<Animator>().enabled));
        Run("click Red3");
        Assert.Equal(1, Pawn("Red3").CurrentTilePosition);
        Assert.Equal(Tile(1).ToString(), Find("Red3").transform.position.ToString());
        // The five was the second die, so it is the one used and cleared to 0, while the 2 stays
        // for a later move.
        Assert.Equal(0, AppController.DiceRandomNUmber2);
    }

    [Fact]
    public void J22_DiceSummingToFiveBringAPawnOutOnlyWithTheRule()
    {
        RedAgainstBlue();
        Roll("DiceRed", 2, 3);
        Assert.False(Pawn("Red1").TakeInput);

        // Without the rule a sum of 2 + 3 = 5 offers no pawn; with the SixBringsCoinOut tap it
        // does, and bringing the pawn out uses both dice, leaving (0, 0).
        RedAgainstBlue("SixBringsCoinOut");
        Roll("DiceRed", 2, 3);
        Assert.True(Pawn("Red1").TakeInput);
        Run("click Red1");
        Assert.Equal(1, Pawn("Red1").CurrentTilePosition);
        Assert.Equal((0, 0), (AppController.DiceRandomNumber, AppController.DiceRandomNUmber2));
    }

    [Fact]
    public void J23_ATappedPawnShowsItsChoiceAndWalksTheDie()
    {
        RedAgainstBlue();
        Roll("DiceRed", 5, 2);
        // The first tap spends the five to bring Red1 out on tile 1; the 2 is then offered on the
        // same pawn.
        Run("click Red1", "wait 0.5");
        Assert.True(Pawn("Red1").TakeInput2);
        Assert.True(Get<Animator>("Red1").enabled);
        Run("click Red1");
        Assert.NotNull(GameObject.Find("Red1/Choice"));
        // Picking the second die walks 2 tiles, 1 to 3, one pawnStep sound per tile, and the turn
        // passes since the dice differ.
        Run("click Red1/Choice/Dice2");
        Assert.Null(GameObject.Find("Red1/Choice"));
        Assert.Equal(3, Pawn("Red1").CurrentTilePosition);
        Run("wait 1.5");
        Assert.Equal(2, Engine.Lines.Count(l => l == "audio: Red1 plays pawnStep"));
        Assert.Equal(Tile(3).ToString(), Find("Red1").transform.position.ToString());
        Assert.Equal(Coin.PawnType.Blue, Coin.CurrentTurn);
    }

    [Fact]
    public void J23_WithNothingToMoveTheTurnPassesAfterOneSecond()
    {
        RedAgainstBlue();
        // A 3 and a 1 bring no pawn out, so red has nothing to move: still red after 0.8 seconds,
        // blue by 1.1.
        Roll("DiceRed", 3, 1);
        Run("wait 0.8");
        Assert.Equal(Coin.PawnType.Red, Coin.CurrentTurn);
        Run("wait 0.3");
        Assert.Equal(Coin.PawnType.Blue, Coin.CurrentTurn);
    }

    [Fact]
    public void MovementWrapsAtTheShiftAndEntersTheHomeColumn()
    {
        Seated(State.User, State.User, State.None, State.None);
        Coin.CurrentTurn = Coin.PawnType.Blue;
        // From tile 50, 4 steps give 54, which wraps to 2 on the 52-tile ring.
        Place("Blue1", 50);
        Pawn("Blue1").Movement(4);
        Run("wait 2");
        Assert.Equal(2, Pawn("Blue1").CurrentTilePosition);
        Assert.Equal(Tile(2).ToString(), Find("Blue1").transform.position.ToString());
        Coin.CurrentTurn = Coin.PawnType.Blue;
        // From tile 10 a five takes the blue pawn into its home column, on tile 61, instead of
        // along the ring.
        Place("Blue2", 10);
        Pawn("Blue2").Movement(5);
        Run("wait 2");
        Assert.Equal(61, Pawn("Blue2").CurrentTilePosition);
        Assert.True(Pawn("Blue2").isOnFinalPath);
        Assert.Equal(Tile(61).ToString(), Find("Blue2").transform.position.ToString());
    }

    [Fact]
    public void NoMovePastTheFinalPosition()
    {
        Seated(State.User, State.Cpu, State.None, State.None);
        Place("Red1", 56);
        Pawn("Red1").isOnFinalPath = true;
        // Three steps from 56 on the final path would overshoot, so the pawn stays and CanMove
        // turns false.
        Pawn("Red1").Movement(3);
        Run("wait 1");
        Assert.Equal(56, Pawn("Red1").CurrentTilePosition);
        Assert.False(Pawn("Red1").CanMove);
    }

    [Fact]
    public void FindBlockageSeesABlockOnTheWayAndAcrossTheWrap()
    {
        Seated(State.User, State.Cpu, State.None, State.None);
        // A block on 10 is met from 8 with 3 or 2 steps (past it or on it), not with 1 (tile 9),
        // and not from 11, which is already past it.
        Manager.blockedIndexes[0] = 10;
        Assert.True(Manager.FindBlockage(8, 52, 3));
        Assert.True(Manager.FindBlockage(8, 52, 2));
        Assert.False(Manager.FindBlockage(8, 52, 1));
        Assert.False(Manager.FindBlockage(11, 52, 6));
        // From 50, 4 steps wrap to 2, the block; from 40, 6 steps end on 46 without wrapping.
        Manager.blockedIndexes[0] = 2;
        Assert.True(Manager.FindBlockage(50, 52, 4));
        Assert.False(Manager.FindBlockage(40, 52, 6));
    }

    [Fact]
    public void J25_EqualDiceKeepTheTurn()
    {
        RedAgainstBlue();
        Roll("DiceRed", 5, 5);
        // Equal fives bring out two pawns and keep the turn, and red is still on turn a second
        // later, when mismatched dice would have passed it.
        Run("click Red1", "wait 0.5", "click Red2", "wait 1");
        Assert.Equal((1, 1), (Pawn("Red1").CurrentTilePosition, Pawn("Red2").CurrentTilePosition));
        Assert.Equal(Coin.PawnType.Red, Coin.CurrentTurn);
        Assert.True(AppController.isDiceReadyToRoll);
        Run("wait 1");
        Assert.Equal(Coin.PawnType.Red, Coin.CurrentTurn);
    }

    [Fact]
    public void J26_TheCpuRollsAndPlaysByItself()
    {
        RedAgainstBlue();
        Roll("DiceRed", 3, 1);
        // Red's 3 and 1 move nothing, so the turn passes to the blue CPU; the values put into its
        // roll are 5 and 3.
        Rolled("DiceBlue", 5, 3);
        Assert.Equal(Coin.PawnType.Blue, Coin.CurrentTurn);
        // The five brings a blue pawn out on 14; half a second later the 3 has walked it on to 17.
        Assert.Equal(14, Enumerable.Range(1, 4).Select(i => Pawn("Blue" + i).CurrentTilePosition).Max());
        Run("wait 0.5");
        Assert.Equal(17, Enumerable.Range(1, 4).Select(i => Pawn("Blue" + i).CurrentTilePosition).Max());
    }

    [Fact]
    public void CpuPrefersACaptureThenAPawnReachingHome()
    {
        // Three seeds show that taking the capture (20 + 3 = 23, onto Red1) is a rule and not a
        // random pick; the captured pawn goes back to -1.
        for (int seed = 1; seed <= 3; seed++)
        {
            Seated(State.User, State.Cpu, State.None, State.None);
            Random.InitState(seed);
            Place("Blue1", 20);
            Place("Blue2", 30);
            Place("Red1", 23);
            Coin.CurrentTurn = Coin.PawnType.Blue;
            (AppController.DiceRandomNumber, AppController.DiceRandomNUmber2) = (4, 3);
            Manager.TurnFlowDiceRolled();
            Assert.Equal((23, 30), (Pawn("Blue1").CurrentTilePosition, Pawn("Blue2").CurrentTilePosition));
            Run("wait 1.2");
            Assert.Equal(-1, Pawn("Red1").CurrentTilePosition);
        }

        // With no capture, the pawn on the final path takes the 3 from 61 to 64 rather than Blue1
        // moving from 20.
        Seated(State.User, State.Cpu, State.None, State.None);
        Place("Blue1", 20);
        Place("Blue2", 61);
        Pawn("Blue2").isOnFinalPath = true;
        Coin.CurrentTurn = Coin.PawnType.Blue;
        (AppController.DiceRandomNumber, AppController.DiceRandomNUmber2) = (4, 3);
        Manager.TurnFlowDiceRolled();
        Assert.Equal((20, 64), (Pawn("Blue1").CurrentTilePosition, Pawn("Blue2").CurrentTilePosition));
    }

    [Fact]
    public void J27_TurnsGoRedBlueYellowGreenWithGlowAndDice()
    {
        // Only red is tapped to human; with no taps the other seats stay CPUs, since Chosen taps
        // nothing for a CPU.
        ToBoard("RedSeat");
        Roll("DiceRed", 3, 1);
        var order = new System.Collections.Generic.List<Coin.PawnType> { Coin.CurrentTurn };
        // Up to 150 steps of 0.1 seconds, 15 seconds in all, are allowed for the order to reach
        // five entries.
        for (int i = 0; i < 150 && order.Count < 5; i++)
        {
            Run("wait 0.1");
            if (Coin.CurrentTurn != order[^1])
            {
                order.Add(Coin.CurrentTurn);
                var colour = Coin.CurrentTurn.ToString();
                // At each change exactly the current colour's glow and dice must be active at the
                // root, in that order.
                Assert.Equal(new[] { colour + "Glow", "Dice" + colour }, Engine.Objects.Where(o => o.activeSelf && o.transform.parent == null && (o.name.EndsWith("Glow") || o.name.StartsWith("Dice"))).Select(o => o.name));
            }
            // A five would let a CPU bring a pawn out and play on, so fives are turned into ones
            // to keep its turns short; a kept turn adds no entry, since only changes are recorded.
            if (Coin.CurrentTurn != Coin.PawnType.Red && AppController.DiceRandomNumber == 5) AppController.DiceRandomNumber = 1;
            if (Coin.CurrentTurn != Coin.PawnType.Red && AppController.DiceRandomNUmber2 == 5) AppController.DiceRandomNUmber2 = 1;
        }
        Assert.Equal(new[] { Coin.PawnType.Red, Coin.PawnType.Blue, Coin.PawnType.Yellow, Coin.PawnType.Green, Coin.PawnType.Red }, order);
    }

    [Fact]
    public void TurnUpdateSkipsNoneAndFinishedColours()
    {
        Seated(State.User, State.None, State.Cpu, State.Cpu);
        // All four yellow pawns on 70 make yellow finished, and blue is None, so from red the next
        // turn skips both and goes to green.
        foreach (var i in Enumerable.Range(1, 4)) Place("Yellow" + i, 70);
        Coin.CurrentTurn = Coin.PawnType.Red;
        Manager.TurnUpdate();
        Assert.Equal(Coin.PawnType.Green, Coin.CurrentTurn);
        Assert.NotNull(GameObject.Find("DiceGreen"));
        Assert.Equal(new[] { "GreenGlow" }, Engine.Objects.Where(o => o.activeSelf && o.name.EndsWith("Glow")).Select(o => o.name));
    }

    [Fact]
    public void J10_TheBoardsDiceAndPawnsAreMutedWhenMusicIsOff()
    {
        Seated(State.User, State.Cpu, State.None, State.None);
        Assert.False(Get<AudioSource>("DiceRed").mute);
        Assert.False(Get<AudioSource>("Red1").mute);
        // The run is restarted and the board loaded again with music off; its dice and pawns must
        // then be muted.
        Start();
        AppController.isMusic = false;
        UserSelection.RedPlayerState = State.User;
        Engine.LoadScene(3);
        Engine.Step();
        Assert.True(Get<AudioSource>("DiceRed").mute);
        Assert.True(Get<AudioSource>("Red1").mute);
    }
}
