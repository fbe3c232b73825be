// Scene 3, the board, built from the game's scripts with the values the inspector would give.
// A 15 by 15 grid of 0.36 units centred on the origin; the common path is numbered 1-52 from red's start,
// each colour's home column follows it (design: red 53-58, blue 59-64, yellow 65-70, green 71-76).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// World size of one grid square; the board spans 15 cells, 5.4 units, with cell (7, 7) on the
    /// origin.
    /// </summary>
    public const float Cell = 0.36f;
    /// <summary>
    /// Order matters: index c picks the row of paths, the yard flags and the dice, and each name
    /// must equal a Coin.PawnType member, or Enum.Parse in Board throws.
    /// </summary>
    public static readonly string[] Colours = { "Red", "Blue", "Yellow", "Green" };

    /// <summary>Per colour: StartPosition, LastIndexBeforeFinalPath, HomeStartIndex, FinalPosition, yard centre.</summary>
    static readonly (int start, int last, int home, int final, float x, float y)[] paths =
    {
        (1, 51, 53, 58, -1.62f, -1.62f), (14, 12, 59, 64, -1.62f, 1.62f),
        (27, 25, 65, 70, 1.62f, 1.62f), (40, 38, 71, 76, 1.62f, -1.62f),
    };

    /// <summary>Grid cells (column, row from the top) of tiles 1-76.</summary>
    static List<(int col, int row)> TileCells()
    {
        // Entry n - 1 holds tile n, so the order of the runs below is the tile numbering.
        var cells = new List<(int, int)>();
        // Run appends n cells from (col, row), stepping by (dc, dr); a step of (0, 0) with n = 1
        // adds one single cell.
        void Run(int col, int row, int dc, int dr, int n) { for (int i = 0; i < n; i++) cells.Add((col + dc * i, row + dr * i)); }
        // The runs add 5, 6, 1, 6, 6, 1, 6, 6, 1, 6, 6, 1 and 1 cells, giving the 52 common tiles:
        // tile 1 at (6, 13), tile 12 at (0, 7), tile 51 at (7, 14) and tile 52 at (6, 14), next to
        // tile 1.
        Run(6, 13, 0, -1, 5); Run(5, 8, -1, 0, 6); Run(0, 7, 0, 0, 1);
        Run(0, 6, 1, 0, 6); Run(6, 5, 0, -1, 6); Run(7, 0, 0, 0, 1);
        Run(8, 0, 0, 1, 6); Run(9, 6, 1, 0, 6); Run(14, 7, 0, 0, 1);
        Run(14, 8, -1, 0, 6); Run(8, 9, 0, 1, 6); Run(7, 14, 0, 0, 1); Run(6, 14, 0, 0, 1);
        // Home columns of six: 53-58 up column 7 from row 13, 59-64 along row 7 from column 1,
        // 65-70 down column 7 from row 1, 71-76 along row 7 from column 13, each beside its
        // colour's last common tile, e.g. 51 at (7, 14) before 53 at (7, 13).
        Run(7, 13, 0, -1, 6); Run(1, 7, 1, 0, 6); Run(7, 1, 0, 1, 6); Run(13, 7, -1, 0, 6);
        return cells;
    }

    static void Board()
    {
        var camera = Camera();
        camera.AddComponent<multiRez>();
        var rateUs = Sprite("RateUsPrompt", "rateUsPrompt", 0, 0, active: false);
        rateUs.AddComponent<DialogOn>();
        camera.AddComponent<ActiveRateUSGamePLay>().rateUsDb = rateUs;
        Obj("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
        var pause = Sprite("Pause", "pause", 2.2f, 4.5f, width: 0.8f, height: 0.6f);
        var pauseDialog = Sprite("PauseDialog", "pauseDialog", 0, 0, active: false);
        pauseDialog.AddComponent<DialogOn>();
        pause.AddComponent<PauseDialogue>().Dialogue = pauseDialog;
        // Level numbers are indexes of Scenes.Get: 3 is this board and 1 the main menu.
        Sprite("Restart", "restart", -1, -0.5f, pauseDialog, 1.2f, 0.6f).AddComponent<Restart>().level = 3;
        Sprite("Menu", "menu", 1, -0.5f, pauseDialog, 1.2f, 0.6f).AddComponent<Restart>().level = 1;
        var share = Sprite("Share", "share", 0, 4.5f, width: 0.8f, height: 0.6f);
        var shareScript = share.AddComponent<ShareScript>();
        (shareScript.audioSource, shareScript.cameraClick) = (share.AddComponent<AudioSource>(), new AudioClip("shutter"));
        (shareScript.MessageToShow, shareScript.LinkToShare) = ("Come and beat my score on this board game!", "https://example.org/board-game");
        // The pause button is passed as content to hide and the inactive share banner as content
        // to show.
        shareScript.ContentToHide = new[] { pause };
        shareScript.ContentToShow = new[] { Sprite("ShareBanner", "shareBanner", 0, -4.4f, active: false) };

        var board = Sprite("Board", "board", 0, 0);
        board.AddComponent<LudoSelection>().Ludo2 = Art("board2");
        var tiles = Obj("TileParent");
        var cells = TileCells();
        // Tile n is named by its number and placed at x = (col - 7) * Cell, y = (7 - row) * Cell,
        // as rows count downward; tile 1 at (6, 13) lands at (-0.36, -2.16).
        for (int n = 1; n <= cells.Count; n++)
        {
            var (col, row) = cells[n - 1];
            var tile = Obj(n.ToString(), (col - 7) * Cell, (7 - row) * Cell, tiles).AddComponent<TilesUniqueId>();
            tile.MyTileId = n;
            // Columns 6 to 8 form the vertical arm of the cross, the red and yellow home columns
            // included.
            tile.isVertical = col >= 6 && col <= 8;
        }
        // 1, 14, 27 and 40 are the four StartPosition values in paths; each other entry lies 8
        // tiles after one of them.
        var safe = new[] { 1, 9, 14, 22, 27, 35, 40, 48 };
        var safeCells = new List<GameObject>();
        var stars = Obj("SafeCells");
        // Each star uses its tile's position formula, so it lies over that tile.
        foreach (int n in safe) safeCells.Add(Sprite("SafeCell" + n, "star", (cells[n - 1].col - 7) * Cell, (7 - cells[n - 1].row) * Cell, stars));

        var fireWorks = Sprite("FireWorks", "fireWorks", 0, 0, active: false);
        var gameOver = Sprite("GameOverDialogue", "gameOver", 0, 0, active: false);
        var wins = new Dictionary<string, GameObject>();
        foreach (var colour in Colours) wins[colour] = Banner(colour + "Wins");

        var view = Obj("ViewController").AddComponent<ViewController>();
        view.SafePositions = safe;
        view.safeCells = safeCells.ToArray();
        var manager = Obj("GameManager").AddComponent<GameManager>();
        manager.blockedIndexes = new int[8];
        var pawns = new GameObject[4][];
        var dice = new GameObject[4];
        var glows = new GameObject[4];
        for (int c = 0; c < 4; c++)
        {
            var colour = Colours[c];
            var p = paths[c];
            // Yard centres lie 1.62 units, 4.5 cells, off each axis: red bottom left, blue top
            // left, yellow top right, green bottom right.
            var yard = Sprite(colour + "Yard", "yard" + colour, p.x, p.y);
            var yardChoice = yard.AddComponent<LudoSelection>();
            yardChoice.Ludo2 = Art("yard2" + colour);
            (yardChoice.isRed, yardChoice.isBlue, yardChoice.isYellow, yardChoice.isGreen) = (c == 0, c == 1, c == 2, c == 3);

            pawns[c] = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                // Pawn i sits 0.45 left for even i and right for odd i, above for i < 2, so pawn 1
                // is top left and pawn 4 bottom right of the yard; renderer and animator start
                // off.
                var pawn = Sprite(colour + (i + 1), "pawn" + colour, p.x + (i % 2 == 0 ? -0.45f : 0.45f), p.y + (i < 2 ? 0.45f : -0.45f), width: 0.14f, height: 0.14f);
                pawn.GetComponent<SpriteRenderer>().enabled = false;
                pawn.AddComponent<Animator>().enabled = false;
                Audio(pawn, "pawnKilled");
                var coin = pawn.AddComponent<Coin>();
                coin.PawnColor = (Coin.PawnType)System.Enum.Parse(typeof(Coin.PawnType), colour);
                coin.PawnNumber = i + 1;
                (coin.StartPosition, coin.LastIndexBeforeFinalPath, coin.HomeStartIndex, coin.FinalPosition) = (p.start, p.last, p.home, p.final);
                // 52 is the count of common tiles built by TileCells.
                coin.pawnMovementShiftMovement = 52;
                (coin.TileParent, coin.FireWorks, coin.GameOverDialogue) = (tiles, fireWorks, gameOver);
                (coin.RedWins, coin.BlueWins, coin.YellowWins, coin.GreenWins) = (wins["Red"], wins["Blue"], wins["Yellow"], wins["Green"]);
                coin.coinMoveSound = new AudioClip("pawnStep");
                // Choice starts inactive 0.3 above the pawn; its two buttons call the coin's
                // DiceInput1 and DiceInput2 when tapped.
                var choice = Obj("Choice", 0, 0.3f, pawn, active: false);
                Obj("Dice1", -0.2f, 0, choice).AddComponent<UnityEngine.UI.Button>().onClick.AddListener(coin.DiceInput1);
                Obj("Dice2", 0.2f, 0, choice).AddComponent<UnityEngine.UI.Button>().onClick.AddListener(coin.DiceInput2);
                pawns[c][i] = pawn;
            }

            // Red and blue dice go left, blue and yellow go top, so each die sits in the same
            // corner as its yard.
            float dx = c < 2 ? -1.6f : 1.6f, dy = c == 1 || c == 2 ? 3.5f : -3.5f;
            // Only red's glow and die start active.
            glows[c] = Obj(colour + "Glow", dx, dy, active: c == 0);
            glows[c].AddComponent<Animator>();
            dice[c] = Sprite("Dice" + colour, "dice1", dx, dy, width: 0.8f, height: 0.8f, active: c == 0);
            var roll = dice[c].AddComponent<Animator>();
            // The new trigger plays a one-second roll whose event at t = 1 sends RollDiceRed,
            // RollDiceBlue and so on to the die's object.
            roll.triggers["new"] = new AnimationClip { name = "roll", length = 1, events = { new AnimationEvent { time = 1, functionName = "RollDice" + colour } } };
            Audio(dice[c], "diceRoll");
            var controller = dice[c].AddComponent<DiceAnimController>();
            controller.DiceGlowAnimator = glows[c].GetComponent<Animator>();
            controller.diceImg = new Sprite[6];
            // diceImg[f] holds face f + 1.
            for (int f = 0; f < 6; f++) controller.diceImg[f] = Art("dice" + (f + 1));
            // Two face sprites, at -0.2 and 0.2, one per die.
            Sprite("Face1", "dice1", -0.2f, 0, dice[c]);
            Sprite("Face2", "dice1", 0.2f, 0, dice[c]);
            // Rolling1 and Rolling2 overlay the faces, hidden; each loops a 0.1 s clip sending
            // animEnd every 0.1 s and shares the controller's six face sprites.
            for (int r = 1; r <= 2; r++)
            {
                var rolling = Sprite("Rolling" + r, "dice" + r, r == 1 ? -0.2f : 0.2f, 0, dice[c]);
                rolling.GetComponent<SpriteRenderer>().enabled = false;
                rolling.AddComponent<numbersAnim>().number = controller.diceImg;
                rolling.AddComponent<Animator>().defaultClip = new AnimationClip { name = "rolling", length = 0.1f, isLooping = true, events = { new AnimationEvent { time = 0.1f, functionName = "animEnd" } } };
            }

            // The badge sits 0.9 from the die toward the board's vertical centre line.
            var badge = Obj(colour + "Badge", dx + (c < 2 ? 0.9f : -0.9f), dy);
            var players = badge.AddComponent<OnPlayUsers>();
            (players.IsRed, players.Isblue, players.IsYellow, players.Isgreen) = (c == 0, c == 1, c == 2, c == 3);
            (players.User, players.Cpu, players.None) = (Sprite("User", "badgeUser", 0, 0, badge, active: false),
                Sprite("Cpu", "badgeCpu", 0, 0, badge, active: false), Sprite("None", "badgeNone", 0, 0, badge, active: false));
            // The icon sits 0.7 from the die toward the middle; inGame sets its isGP flag.
            Icon(colour, dx, dy + (dy > 0 ? -0.7f : 0.7f), inGame: true);
        }
        (view.RedCoins, view.BlueCoins, view.YellowCoins, view.GreenCoins) = (pawns[0], pawns[1], pawns[2], pawns[3]);
        (manager.DiceRed, manager.DiceBlue, manager.DiceYellow, manager.DiceGreen) = (dice[0], dice[1], dice[2], dice[3]);
        (manager.RedGlow, manager.BlueGlow, manager.YellowGlow, manager.GreenGlow) = (glows[0], glows[1], glows[2], glows[3]);
    }
}
