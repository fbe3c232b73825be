/*
 * Runs the turn cycle of a four-colour board game played with two dice, keeping its shared state
 * in static fields of AppController, UserSelection and Coin. GameManagerStartGame gives the first
 * turn to Red. Once both dice values are set, TurnFlowDiceRolled marks each of the current
 * colour's coins with TakeInput (first die) and TakeInput2 (second die), then either lets CreateAi
 * pick a move for a Cpu seat or sends CoinClick to the eligible coins of a human seat. After a
 * coin moves, AfterMovementTurnCheck decides whether the same colour plays a remaining or refilled
 * die, rolls again after doubles, or passes the turn through TurnUpdate, which cycles Red, Blue,
 * Yellow, Green. A spent die is marked by setting its AppController value to 0, and every later
 * step reads those zeros to see what is left.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Several methods here are reached by name through Invoke("TurnUpdate") and
/// Invoke("TurnFlowDiceRolled"), so renaming them silently stops those delayed calls.
/// </summary>
public class GameManager : MonoBehaviour {


    //Objects
    /*======*/
    public GameObject DiceRed;
    /// <summary>
    /// With DiceRed above, the four dice objects are shown and hidden by TurnUpdate so that only
    /// the current colour's dice is active. TurnInitialise switches off their Collider2D for Cpu
    /// and None seats.
    /// </summary>
    public GameObject DiceYellow;
    public GameObject DiceBlue;
    public GameObject DiceGreen;
    /// <summary>
    /// Glow objects for the four colours. TurnUpdate turns them all off and then lights only the
    /// colour whose turn begins.
    /// </summary>
    public GameObject RedGlow;
    public GameObject YellowGlow;
    public GameObject GreenGlow;
    public GameObject BlueGlow;
    /// <summary>
    /// Holds the current colour's coin array while the AI chooses. Each Cpu branch of
    /// TurnFlowDiceRolled assigns it just before calling CreateAi, which reads it by index.
    /// </summary>
    GameObject[] pawnObjs;
    /// <summary>
    /// Tile indexes that currently hold a blocker. Entries of 0 count as empty in the general move
    /// check, which only tests entries above 0, and TurnFlowDiceRolled writes 0 into a slot when it
    /// clears a blocker.
    /// </summary>
    public int[] blockedIndexes;



    /// <summary>
    /// Unity calls this once when the object first becomes active. It prepares the AI array and the
    /// kill rule flag, then starts the game.
    /// </summary>
    void Start()
    {
        // Four slots, matching the coin arrays that TurnFlowDiceRolled later assigns here.
        pawnObjs = new GameObject[4];
        AppController.MustKillAnOpponent = false;
        GameManagerStartGame();

    }

    /// <summary>
    /// Resets the end-of-game and per-colour cleared flags, then hands the first turn to Red
    /// through TurnInitialise.
    /// </summary>
    public void GameManagerStartGame()
    {
        AppController.IsGameOver = false;
        AppController.isRedCleared = AppController.isBlueCleared = AppController.isYellowCleared = AppController.isGreenCleared = false;
        // The count of players left starts at 0 here. It is not raised anywhere in this class.
        AppController.playersLeft = 0;

        // TurnInitialise may clear isDiceReadyToRoll or jump to the next seat through TurnUpdate
        // before it returns.
        TurnInitialise();


        // Set after TurnInitialise returns, so the flag ends up true on every path, including the
        // None path that set it false.
        AppController.isDiceReadyToRoll = true;
    }

    /// <summary>
    /// Sets up the opening turn. It turns off dice clicks for every seat not played by a person,
    /// makes Red current, and then starts Red's roll in the way that fits Red's seat type.
    /// </summary>
    public void TurnInitialise()
    {

        // A Cpu or None seat must never receive a click on its dice, so its Collider2D is switched
        // off for the whole game. A User seat keeps its collider.
        if (UserSelection.RedPlayerState == UserSelection.PlayerState.Cpu || UserSelection.RedPlayerState == UserSelection.PlayerState.None)
        {
            DiceRed.GetComponent<Collider2D>().enabled = false;

        }
        if (UserSelection.GreenPlayerState == UserSelection.PlayerState.Cpu || UserSelection.GreenPlayerState == UserSelection.PlayerState.None)
        {
            DiceGreen.GetComponent<Collider2D>().enabled = false;

        }
        if (UserSelection.YellowPlayerState == UserSelection.PlayerState.Cpu || UserSelection.YellowPlayerState == UserSelection.PlayerState.None)
        {
            DiceYellow.GetComponent<Collider2D>().enabled = false;

        }
        if (UserSelection.BluePlayerState == UserSelection.PlayerState.Cpu || UserSelection.BluePlayerState == UserSelection.PlayerState.None)
        {
            DiceBlue.GetComponent<Collider2D>().enabled = false;

        }
        // Red always opens, and each branch below relies on CurrentTurn already being Red.
        Coin.CurrentTurn = Coin.PawnType.Red;
        // When Red is an empty seat, TurnUpdate moves from Red to Blue and keeps skipping until it
        // finds a seat that can play.
        if (UserSelection.RedPlayerState == UserSelection.PlayerState.None)
        {

            // This value is overwritten with true by GameManagerStartGame right after this method
            // returns.
            AppController.isDiceReadyToRoll = false;
            TurnUpdate();
        }
        else if (UserSelection.RedPlayerState == UserSelection.PlayerState.User)
        {
            // For a human Red, the dice's own click handler is called directly. The early return
            // skips the Cpu animation branch.
            GameObject.Find("DiceRed").GetComponent<DiceAnimController>().DiceInputClickEvent();
            return;
        }
        else
        {
            // For a Cpu Red, the "new" trigger starts the dice animation. GameObject.Find only
            // sees active objects, so the object named DiceRed must be active in the scene at this
            // point.
            GameObject.Find("DiceRed").GetComponent<Animator>().SetTrigger("new");

        }

        return;
    }

    /// <summary>
    /// Returns true when moving diceValue steps from cIndex would reach or pass any index in
    /// blockedIndexes. shIndex is the point where a move wraps: if cIndex plus diceValue goes above
    /// it, the landing index becomes the sum minus shIndex. For example, with cIndex 10, diceValue
    /// 5, shIndex 40 and a blocker at 13, the sum 15 reaches 13 without wrapping, so the result is
    /// true. It stops at the first blocker that matches.
    /// </summary>
    public bool FindBlockage(int cIndex,int shIndex,int diceValue)
    {
        bool didBlockageFound = false;
        for (int i = 0; i < blockedIndexes.Length; i++)
        {
            // This branch covers a blocker ahead of the coin on the same lap. The else branch
            // covers a blocker at or behind the coin, which can only be met after wrapping.
            if (cIndex < blockedIndexes[i])
            {
                if (diceValue + cIndex >= blockedIndexes[i])
                {
                    // If the move wraps, the blocker counts only when the wrapped landing index is
                    // at least the blocker. Without a wrap, reaching the blocker already counts.
                    if (diceValue + cIndex > shIndex)
                    {
                        if (((diceValue + cIndex) - shIndex) >= blockedIndexes[i])
                        {
                            didBlockageFound = true;
                            break;
                        }
                    }
                    else
                    {
                        didBlockageFound = true;
                        break;
                    }
                }

            }
            else
            {
                // A blocker behind the coin is met only after a wrap. For example, with cIndex 38,
                // diceValue 5, shIndex 40 and a blocker at 2, the sum 43 is above 40 and 43 minus
                // 40 is 3, which is at least 2, so the result is true.
                if ((diceValue + cIndex) > shIndex && (diceValue + cIndex) - shIndex >= blockedIndexes[i])
                {
                    didBlockageFound = true;
                    break;
                }
            }
        }
        return didBlockageFound;
    }

    /// <summary>
    /// Works out which of the current colour's coins may move with each die and hands control to
    /// the AI or to the coins. It runs four checks in order: the doubles check on blocker coins,
    /// the die-of-5 check, the dice-sum-of-5 check, and the general path check. Flags from the
    /// earlier checks stop the later ones. It is also re-run through Invoke by
    /// AfterMovementTurnCheck after each move, at which point one die may be 0 (spent) or hold a
    /// refilled value.
    /// </summary>
    public void TurnFlowDiceRolled()
    {

        // Starts as four empty slots. Every path that reaches the counting loop below assigns one
        // colour's coin array here first, provided CurrentTurn is one of the four colours.
        GameObject[] pawnToDetermineObjs = new GameObject[4];
        bool didDiceNumbersCauseBlock = false;
        bool isAnyFreeCoin = false;
        // Determine If Dice Numbers to cause block or not
        if (AppController.DiceRandomNumber == AppController.DiceRandomNUmber2)
        {
            // This flag is what later lets AfterMovementTurnCheck give the same colour another
            // roll once both dice are spent.
            AppController.sameDiceNumbers = true;
            if (Coin.CurrentTurn == Coin.PawnType.Red)
            {
               // The coin array for the colour whose turn it is. The same four-way lookup is
               // repeated before each check below.
               pawnToDetermineObjs= GameObject.Find("ViewController").GetComponent<ViewController>().RedCoins;
            }
            else if (Coin.CurrentTurn == Coin.PawnType.Yellow)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().YellowCoins;
            }
            else if (Coin.CurrentTurn == Coin.PawnType.Blue)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().BlueCoins;

            }
            else if (Coin.CurrentTurn == Coin.PawnType.Green)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().GreenCoins;
            }
            for (int i = 0; i < pawnToDetermineObjs.Length; i++)
            {
                // Both flags are cleared for every coin first, so only the blocker tests below can
                // enable input during the doubles check.
                pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput = false;
                pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput2 = false;
                if (pawnToDetermineObjs[i].GetComponent<Coin>().isPathBlocker)
                {
                    // Only coins marked isPathBlocker are tested. The first die is tested against
                    // their current tile and wrap point with FindBlockage.
                    bool didBlockageFound = FindBlockage(pawnToDetermineObjs[i].GetComponent<Coin>().CurrentTilePosition, pawnToDetermineObjs[i].GetComponent<Coin>().pawnMovementShiftMovement, AppController.DiceRandomNumber);
                    if (!didBlockageFound)
                    {
                        // If the first die's path is free, the blocker slot that this coin owns
                        // (blockedPathIndex) is cleared to 0. Note that TakeInput is not set here,
                        // while the second die sets TakeInput2.
                        blockedIndexes[pawnToDetermineObjs[i].GetComponent<Coin>().blockedPathIndex] = 0;
                        didDiceNumbersCauseBlock = true;
                    }
                    // The same test is repeated with the second die. A free path enables
                    // TakeInput2, and either free result marks the dice as having produced a move,
                    // which skips all the later checks.
                    didBlockageFound = FindBlockage(pawnToDetermineObjs[i].GetComponent<Coin>().CurrentTilePosition, pawnToDetermineObjs[i].GetComponent<Coin>().pawnMovementShiftMovement, AppController.DiceRandomNUmber2);
                    if (!didBlockageFound)
                    {
                        pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput2 = true;
                        didDiceNumbersCauseBlock = true;
                    }
                }
            }

            
        }
       
        // Because && binds tighter than ||, a 5 on the first die always enters this block. A 5 on
        // the second die enters only if the doubles check found no free blocker path.
        if (AppController.DiceRandomNumber == 5 || AppController.DiceRandomNUmber2 == 5 && !didDiceNumbersCauseBlock)
        {
            if (Coin.CurrentTurn == Coin.PawnType.Red)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().RedCoins;
            }
            else if (Coin.CurrentTurn == Coin.PawnType.Yellow)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().YellowCoins;
            }
            else if (Coin.CurrentTurn == Coin.PawnType.Blue)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().BlueCoins;

            }
            else if (Coin.CurrentTurn == Coin.PawnType.Green)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().GreenCoins;
            }
            for (int j = 0; j < AppController.NumOfCoins; j++)
            {
                // Only coins at tile 0 or below take part here. Coins already on the board are
                // left to the later checks.
                if (pawnToDetermineObjs[j].GetComponent<Coin>().CurrentTilePosition <= 0)
                {
                    bool isBlocked = false;
                    // A coin may use this rule only if its StartPosition is not listed in
                    // blockedIndexes.
                    for (int i = 0; i < blockedIndexes.Length; i++)
                    {
                        if (pawnToDetermineObjs[j].GetComponent<Coin>().StartPosition == blockedIndexes[i])
                        {
                            isBlocked = true;
                            break;
                        }
                    }
                    if (!isBlocked)
                    {
                        // If the first die is the 5, the first input flag is set. Otherwise the 5
                        // came from the second die and TakeInput2 is set. On double 5s only
                        // TakeInput is set.
                        if(AppController.DiceRandomNumber == 5)
                        {
                            pawnToDetermineObjs[j].GetComponent<Coin>().TakeInput = true;
                        }
                        else
                        {
                            pawnToDetermineObjs[j].GetComponent<Coin>().TakeInput2 = true;
                        }
                        isAnyFreeCoin = true;
                    }
                }

            }
        }
        // Reached only when the dice add up to 5 (for example 2 and 3, or 1 and 4), the
        // SixAlsoBringsCoinOut setting is on, and no earlier check found a move. It uses the same
        // start-tile test but marks only TakeInput.
        if(AppController.DiceRandomNumber+ AppController.DiceRandomNUmber2 == 5 && AppController.SixAlsoBringsCoinOut && !didDiceNumbersCauseBlock && !isAnyFreeCoin)
        {
            if (Coin.CurrentTurn == Coin.PawnType.Red)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().RedCoins;
            }
            else if (Coin.CurrentTurn == Coin.PawnType.Yellow)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().YellowCoins;
            }
            else if (Coin.CurrentTurn == Coin.PawnType.Blue)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().BlueCoins;

            }
            else if (Coin.CurrentTurn == Coin.PawnType.Green)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().GreenCoins;
            }
            for (int j = 0; j < AppController.NumOfCoins; j++)
            {
                if (pawnToDetermineObjs[j].GetComponent<Coin>().CurrentTilePosition <= 0)
                {
                    bool isBlocked = false;
                    for (int i = 0; i < blockedIndexes.Length; i++)
                    {
                        if (pawnToDetermineObjs[j].GetComponent<Coin>().StartPosition == blockedIndexes[i])
                        {
                            isBlocked = true;
                            break;
                        }
                    }
                    if (!isBlocked)
                    {
                         pawnToDetermineObjs[j].GetComponent<Coin>().TakeInput = true;
                            isAnyFreeCoin = true;
                        
                    }
                }

            }
        }


        // No chance of any random number having dice pawn input
        if (!didDiceNumbersCauseBlock && !isAnyFreeCoin)
        {
            
            // This general check runs only when none of the special checks produced a move. It
            // still runs when the 5 rule fired but every start tile was blocked.
            if (Coin.CurrentTurn == Coin.PawnType.Red)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().RedCoins;
            }
            else if (Coin.CurrentTurn == Coin.PawnType.Yellow)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().YellowCoins;
            }
            else if (Coin.CurrentTurn == Coin.PawnType.Blue)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().BlueCoins;

            }
            else if (Coin.CurrentTurn == Coin.PawnType.Green)
            {
                pawnToDetermineObjs = GameObject.Find("ViewController").GetComponent<ViewController>().GreenCoins;
            }
            for (int j = 0; j < AppController.NumOfCoins; j++)
            {
                bool isFirstBlocked = false;
                bool isSecondBlocked = false;

                // Only coins on the board and short of FinalPosition are checked. A coin's flags
                // for other positions keep whatever values they already had.
                if (pawnToDetermineObjs[j].GetComponent<Coin>().CurrentTilePosition >= 1)
                {
                    if (pawnToDetermineObjs[j].GetComponent<Coin>().CurrentTilePosition < pawnToDetermineObjs[j].GetComponent<Coin>().FinalPosition)
                    {
                        for (int i = 0; i < blockedIndexes.Length; i++)
                        {
                            // Zero entries are empty blocker slots and are skipped. Each live
                            // blocker can set isFirstBlocked or isSecondBlocked, and once set,
                            // neither flag is cleared for that coin.
                            if (blockedIndexes[i] > 0)
                            {

                                    int curIndex = pawnToDetermineObjs[j].GetComponent<Coin>().CurrentTilePosition;
                                int pawnShifMoveCurrentIndex = pawnToDetermineObjs[j].GetComponent<Coin>().pawnMovementShiftMovement;
                                // This mirrors FindBlockage, with one extra rule: a blocker only
                                // counts if the landing index is below FinalPosition. For example,
                                // with cur 10, die 5, wrap point 40, blocker 13 and final 50, 15
                                // reaches 13 without wrapping and 15 is below 50, so the first die
                                // is blocked.
                                if (curIndex < blockedIndexes[i])
                                {
                                    if ((curIndex + AppController.DiceRandomNumber) >= blockedIndexes[i])
                                    {
                                        if ((curIndex + AppController.DiceRandomNumber) > pawnShifMoveCurrentIndex)
                                        {
                                            if (((curIndex + AppController.DiceRandomNumber) - pawnShifMoveCurrentIndex) >= blockedIndexes[i])
                                            {
                                                
                                                // A move that would land at or past FinalPosition is
                                                // not counted as blocked. The limit test further
                                                // down decides that case instead.
                                                if ((curIndex + AppController.DiceRandomNumber) < pawnToDetermineObjs[j].GetComponent<Coin>().FinalPosition )
                                                {
                                                    isFirstBlocked = true;

                                                }
                                            }
                                           
                                        }
                                        else
                                        {
                                            if ((curIndex + AppController.DiceRandomNumber) < pawnToDetermineObjs[j].GetComponent<Coin>().FinalPosition)
                                            {
                                                isFirstBlocked = true;
                                            }
                                        }
                                    }
                                   
                                }
                                else
                                {
                                    // A blocker at or behind the coin is met only by a wrapping
                                    // move whose wrapped index reaches it, as in FindBlockage.
                                    if ((curIndex + AppController.DiceRandomNumber) > pawnShifMoveCurrentIndex && ((curIndex + AppController.DiceRandomNumber) - pawnShifMoveCurrentIndex) >= blockedIndexes[i])
                                    {
                                        if ((curIndex + AppController.DiceRandomNumber) < pawnToDetermineObjs[j].GetComponent<Coin>().FinalPosition)
                                        {

                                            isFirstBlocked = true;
                                        }
                                    }
                                }
                                // This is second dice Number comparison
                                if (curIndex < blockedIndexes[i])
                                {
                                    // The second die goes through the same three cases, writing to
                                    // isSecondBlocked.
                                    if ((curIndex + AppController.DiceRandomNUmber2) >= blockedIndexes[i])
                                    {
                                        if ((curIndex + AppController.DiceRandomNUmber2) > pawnShifMoveCurrentIndex)
                                        {
                                            if (((curIndex + AppController.DiceRandomNUmber2) - pawnShifMoveCurrentIndex) >= blockedIndexes[i])
                                            {

                                                if ((curIndex + AppController.DiceRandomNUmber2) < pawnToDetermineObjs[j].GetComponent<Coin>().FinalPosition )
                                                {
                                                    isSecondBlocked = true;

                                                }
                                            }
                                        }
                                        else
                                        {
                                            if ((curIndex + AppController.DiceRandomNUmber2) < pawnToDetermineObjs[j].GetComponent<Coin>().FinalPosition)
                                            {
                                                isSecondBlocked = true;
                                            }
                                        }
                                    }
                                    
                                }
                                else
                                {
                                    if ((curIndex + AppController.DiceRandomNUmber2) > pawnShifMoveCurrentIndex)
                                    {if (((curIndex + AppController.DiceRandomNUmber2) - pawnShifMoveCurrentIndex) >= blockedIndexes[i])
                                        {
                                            if ((curIndex + AppController.DiceRandomNUmber2) < pawnToDetermineObjs[j].GetComponent<Coin>().FinalPosition )
                                            {

                                                isSecondBlocked = true;
                                            }
                                        }
                                    }
                                }
                                
                                
                                
                            }
                        }

                        // The first die is usable when it does not overshoot FinalPosition, no
                        // blocker stops it, and it is not spent. For example, with cur 47, die 4
                        // and final 50, 51 is above 50, so TakeInput is cleared. A 0 die, spent
                        // earlier by the AI, is always rejected here.
                        if (
                            (pawnToDetermineObjs[j].GetComponent<Coin>().CurrentTilePosition + AppController.DiceRandomNumber) <= pawnToDetermineObjs[j].GetComponent<Coin>().FinalPosition 
                            && !isFirstBlocked 
                            && AppController.DiceRandomNumber > 0
                            )
                        {
                            // Both outcomes set the same flag, so only the outer test decides
                            // whether the first die may move this coin.
                            if (pawnToDetermineObjs[j].GetComponent<Coin>().CurrentTilePosition <= pawnToDetermineObjs[j].GetComponent<Coin>().LastIndexBeforeFinalPath
                                && !pawnToDetermineObjs[j].GetComponent<Coin>().isOnFinalPath)
                            {
                                pawnToDetermineObjs[j].GetComponent<Coin>().TakeInput = true;

                            }
                            else
                            {
                                pawnToDetermineObjs[j].GetComponent<Coin>().TakeInput = true;
                            }
                        }
                        else{
                            // Input is cleared explicitly here, so flags from an earlier pass of
                            // this method do not carry over for board coins.
                            pawnToDetermineObjs[j].GetComponent<Coin>().TakeInput = false;
                        }
                        // The same rule is applied to the second die and TakeInput2.
                        if (
                            (pawnToDetermineObjs[j].GetComponent<Coin>().CurrentTilePosition + AppController.DiceRandomNUmber2) <= pawnToDetermineObjs[j].GetComponent<Coin>().FinalPosition 
                            && !isSecondBlocked 
                            && AppController.DiceRandomNUmber2 > 0
                            )
                        {
                            if (pawnToDetermineObjs[j].GetComponent<Coin>().CurrentTilePosition <= pawnToDetermineObjs[j].GetComponent<Coin>().LastIndexBeforeFinalPath
                                && !pawnToDetermineObjs[j].GetComponent<Coin>().isOnFinalPath)
                            {

                                pawnToDetermineObjs[j].GetComponent<Coin>().TakeInput2 = true;

                            }
                            else
                            {
                                pawnToDetermineObjs[j].GetComponent<Coin>().TakeInput2 = true;
                            }
                        }else{
                            pawnToDetermineObjs[j].GetComponent<Coin>().TakeInput2 = false;
                        }

                    }
                }

            }
        }
        int coinNum = 0;
        // Counts coins with at least one usable die. Only the first NumOfCoins coins are counted.
        for (int i = 0; i < AppController.NumOfCoins; i++)
        {
            if (pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput || pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput2)
            {
                coinNum++;
            }
            
        }
        if (coinNum <= 0)
        {
            // With no legal move, play passes to the next seat after one second through Invoke by
            // name. The return skips the handover below.
            Invoke("TurnUpdate",1);
            return;
        }

        if (Coin.CurrentTurn == Coin.PawnType.Red)
        {
            if (UserSelection.RedPlayerState == UserSelection.PlayerState.Cpu)
            {
                // CreateAi reads pawnObjs as well as its argument, so pawnObjs must be set to the
                // same array before the call.
                pawnObjs = pawnToDetermineObjs;
                CreateAi(pawnToDetermineObjs);

            }
            else
            {
                // For a human seat, every coin that has a usable die receives CoinClick by
                // SendMessage. That method lives on the coin's own components.
                for (int i = 0; i < AppController.NumOfCoins; i++)
                {
                    
                    if (pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput || pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput2)
                    {
                        pawnToDetermineObjs[i].SendMessage("CoinClick");

                    }
                }
            }
           
        }
        else if (Coin.CurrentTurn == Coin.PawnType.Blue)
        {
            if (UserSelection.BluePlayerState == UserSelection.PlayerState.Cpu)
            {
                pawnObjs = pawnToDetermineObjs;
                CreateAi(pawnToDetermineObjs);

            }
            else
            {
                for (int i = 0; i < AppController.NumOfCoins; i++)
                {
                    
                    if (pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput || pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput2)
                    {
                        pawnToDetermineObjs[i].SendMessage("CoinClick");

                    }
                }
            }

        }
        else if (Coin.CurrentTurn == Coin.PawnType.Green)
        {
            if (UserSelection.GreenPlayerState == UserSelection.PlayerState.Cpu)
            {
                pawnObjs = pawnToDetermineObjs;
                CreateAi(pawnToDetermineObjs);

            }
            else
            {
                for (int i = 0; i < AppController.NumOfCoins; i++)
                {
                    
                    if (pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput || pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput2)
                    {
                        
                        pawnToDetermineObjs[i].SendMessage("CoinClick");

                    }
                }
            }

        }
        else if (Coin.CurrentTurn == Coin.PawnType.Yellow)
        {
            if (UserSelection.YellowPlayerState == UserSelection.PlayerState.Cpu)
            {
                pawnObjs = pawnToDetermineObjs;
                CreateAi(pawnToDetermineObjs);

            }
            else
            {
                for (int i = 0; i < AppController.NumOfCoins; i++)
                {
                    if (pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput || pawnToDetermineObjs[i].GetComponent<Coin>().TakeInput2)
                    {
                        pawnToDetermineObjs[i].SendMessage("CoinClick");

                    }
                }
            }
        }
    }

    /// <summary>
    /// Chooses and plays a move for a Cpu seat in three steps. First it looks for a move that lands
    /// on an opponent, then for a move that lands exactly on FinalPosition, and otherwise it picks
    /// a random movable coin. The die it plays is set to 0 in AppController before Coin.Movement is
    /// called, so the next TurnFlowDiceRolled pass, started from AfterMovementTurnCheck, sees that
    /// die as spent.
    /// </summary>
    public void CreateAi(GameObject[] pawnObjects)
    {
        bool didAiKilledAPawn = false;
        bool didAiMoveAHome = false;
        // Collects the coins that have at least one usable die. Each entry is cast back to
        // GameObject when read.
        ArrayList movablePawns = new ArrayList();
        for (int i = 0; i < pawnObjects.Length; i++)
        {
            // pawnObjs and pawnObjects must refer to the same array, which the callers in
            // TurnFlowDiceRolled ensure.
            if (pawnObjs[i].GetComponent<Coin>().TakeInput || pawnObjects[i].GetComponent<Coin>().TakeInput2)
            {
                movablePawns.Add(pawnObjects[i]);

            }
        }
        // Determining If Ai can kill a player with first dice number
        if (!didAiKilledAPawn)
        {
            for (int i = 0; i < movablePawns.Count; i++)
            {
                GameObject tempObj1 = (GameObject)movablePawns[i];
                // Only coins already on the board and short of FinalPosition can capture. Coins at
                // start are left for the random step.
                if (tempObj1.GetComponent<Coin>().CurrentTilePosition > 0 && tempObj1.GetComponent<Coin>().CurrentTilePosition < tempObj1.GetComponent<Coin>().FinalPosition)
                {
                    bool value1redPawn = false;
                    bool value1bluePawn = false;
                    bool value1yellowPawn = false;
                    bool value2redPawn = false;
                    bool value2bluePawn = false;
                    bool value2yellowPawn = false;

                    if (tempObj1.GetComponent<Coin>().TakeInput)
                    {
                        // The landing index is found as in the move checks: add the die, and if
                        // the sum passes pawnMovementShiftMovement, subtract it. For example, with
                        // tile 38, die 5 and wrap point 40, the landing index is 3.
                        int Value1 = tempObj1.GetComponent<Coin>().CurrentTilePosition + AppController.DiceRandomNumber;

                        if (Value1 > tempObj1.GetComponent<Coin>().pawnMovementShiftMovement)
                        {
                            Value1 = Value1 - tempObj1.GetComponent<Coin>().pawnMovementShiftMovement;
                            // Each colour asks ViewController about the three other colours at the
                            // landing index. The three results are stored in value1redPawn,
                            // value1bluePawn and value1yellowPawn whichever colours they really
                            // refer to, and only their combined OR is used.
                            if (Coin.CurrentTurn == Coin.PawnType.Red)
                            {
                                value1redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value1bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value1yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Green)
                            {
                                value1redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                                value1bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value1yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Blue)
                            {
                                value1redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value1bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                                value1yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Yellow)
                            {
                                value1redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value1bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value1yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                            }
                        }
                        else
                        {
                            if (Coin.CurrentTurn == Coin.PawnType.Red)
                            {
                                value1redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value1bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value1yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Green)
                            {
                                value1redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                                value1bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value1yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Blue)
                            {
                                value1redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value1bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                                value1yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Yellow)
                            {
                                value1redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value1bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value1yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                            }
                        }
                    }
                    // The same landing test for the second die, into the value2 flags. It is
                    // skipped when TakeInput2 is false.
                    if (tempObj1.GetComponent<Coin>().TakeInput2)
                    {
                        int Value1 = tempObj1.GetComponent<Coin>().CurrentTilePosition + AppController.DiceRandomNUmber2;
                        if (Value1 > tempObj1.GetComponent<Coin>().pawnMovementShiftMovement)
                        {
                            Value1 = Value1 - tempObj1.GetComponent<Coin>().pawnMovementShiftMovement;
                            if (Coin.CurrentTurn == Coin.PawnType.Red)
                            {
                                value2redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value2bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value2yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Green)
                            {
                                value2redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                                value2bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value2yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Blue)
                            {
                                value2redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value2bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                                value2yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Yellow)
                            {
                                value2redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value2bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value2yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                            }
                        }
                        else
                        {
                            if (Coin.CurrentTurn == Coin.PawnType.Red)
                            {
                                value2redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value2bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value2yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Green)
                            {
                                value2redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                                value2bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value2yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Blue)
                            {
                                value2redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value2bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                                value2yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().YellowValuesAi(Value1);
                            }
                            if (Coin.CurrentTurn == Coin.PawnType.Yellow)
                            {
                                value2redPawn = GameObject.Find("ViewController").GetComponent<ViewController>().GreenValuesAi(Value1);
                                value2bluePawn = GameObject.Find("ViewController").GetComponent<ViewController>().BlueValuesAi(Value1);
                                value2yellowPawn = GameObject.Find("ViewController").GetComponent<ViewController>().RedValuesAi(Value1);
                            }
                        }
                    }

                    // A capture with the first die wins over one with the second. RemoveBlocker is
                    // sent first, then the die is copied, zeroed and played, and the loop ends
                    // with the first capturing coin.
                    if (value1redPawn || value1bluePawn || value1yellowPawn)
                    {
                        tempObj1.SendMessage("RemoveBlocker");
                        int Value1 = AppController.DiceRandomNumber;
                        AppController.DiceRandomNumber = 0;


                        tempObj1.GetComponent<Coin>().Movement(Value1);
                        GameObject.Find("ViewController").GetComponent<ViewController>().AnimationAndInputOff();
                        didAiKilledAPawn = true;
                        Debug.Log("break Killed PLayer" + i);
                        break;
                    }
                    // This runs only if the first die could not capture with this coin. The inner
                    // check on didAiKilledAPawn is always true here, because a capture above
                    // already ended the loop.
                    if (value2redPawn || value2bluePawn || value2yellowPawn)
                    {
                        if (!didAiKilledAPawn)
                        {
                            tempObj1.SendMessage("RemoveBlocker");
                            int Value2 = AppController.DiceRandomNUmber2;
                            AppController.DiceRandomNUmber2 = 0;


                            tempObj1.GetComponent<Coin>().Movement(Value2);
                            GameObject.Find("ViewController").GetComponent<ViewController>().AnimationAndInputOff();
                            didAiKilledAPawn = true;
                            Debug.Log("break Killed PLayer" + i);
                            break;
                        }
                    }
                }
            }
        }

        // Determine If Ai can Let A Pawn Move to final position
        if (!didAiKilledAPawn && !didAiMoveAHome)
        {
            for (int i = 0; i < movablePawns.Count; i++)
            {
                GameObject tempObj1 = (GameObject)movablePawns[i];
                // This uses the raw dice sums rather than the TakeInput flags. For example, a coin
                // on 47 with final 50 and a 3 on the first die is moved home with that die. The
                // first die is tried before the second for each coin.
                if (tempObj1.GetComponent<Coin>().CurrentTilePosition + AppController.DiceRandomNumber == tempObj1.GetComponent<Coin>().FinalPosition && !didAiMoveAHome)
                {
                    tempObj1.SendMessage("RemoveBlocker");
                    int Value1 = AppController.DiceRandomNumber;
                    AppController.DiceRandomNumber = 0;

                    tempObj1.GetComponent<Coin>().Movement(Value1);
                    Debug.Log("Coming Home");
                    GameObject.Find("ViewController").GetComponent<ViewController>().AnimationAndInputOff();
                    didAiMoveAHome = true;
                    break;
                }

                // The second die's home test. The loop stops at the first coin that can finish.
                if (tempObj1.GetComponent<Coin>().CurrentTilePosition + AppController.DiceRandomNUmber2 == tempObj1.GetComponent<Coin>().FinalPosition && !didAiMoveAHome)
                {
                    tempObj1.SendMessage("RemoveBlocker");
                    int Value1 = AppController.DiceRandomNUmber2;
                    Debug.Log("Coming Home2");
                    AppController.DiceRandomNUmber2 = 0;

                    tempObj1.GetComponent<Coin>().Movement(Value1);
                    GameObject.Find("ViewController").GetComponent<ViewController>().AnimationAndInputOff();
                    didAiMoveAHome = true;
                    break;
                }
            }
        }
        

        // Default Case, Let A Random Opponents Pawns Move

        if (!didAiKilledAPawn && !didAiMoveAHome)
        {
            // Random.Range with integer bounds excludes the upper bound, so any index of
            // movablePawns can be chosen. TurnFlowDiceRolled calls this method only when at least
            // one coin can move.
            int randNum = Random.Range(0, movablePawns.Count);
            GameObject tempObj = (GameObject)movablePawns[randNum];
            if (tempObj.GetComponent<Coin>().CurrentTilePosition > 0)
            {
                // When the chosen coin can use either die, Random.Range(0, 2) returns 0 or 1 and
                // picks the first or second die with equal odds.
                if(tempObj.GetComponent<Coin>().TakeInput && tempObj.GetComponent<Coin>().TakeInput2)
                {
                    int randNum2 = Random.Range(0, 2);
                    if (randNum2 == 0)
                    {
                        GameObject.Find("ViewController").GetComponent<ViewController>().AnimationAndInputOff();
                        tempObj.SendMessage("RemoveBlocker");
                        int Value1 = AppController.DiceRandomNumber;
                        AppController.DiceRandomNumber = 0;

                        tempObj.GetComponent<Coin>().Movement(Value1);
                        // The die was already zeroed before Movement. Zeroing it again afterwards
                        // keeps it spent even if Movement changed it.
                        AppController.DiceRandomNumber = 0;
                    }
                    else
                    {
                        GameObject.Find("ViewController").GetComponent<ViewController>().AnimationAndInputOff();
                        tempObj.SendMessage("RemoveBlocker");
                        int Value2 = AppController.DiceRandomNUmber2;
                        AppController.DiceRandomNUmber2 = 0;

                        tempObj.GetComponent<Coin>().Movement(Value2);
                        AppController.DiceRandomNUmber2 = 0;
                    }
                }
                else if (tempObj.GetComponent<Coin>().TakeInput)
                {
                    GameObject.Find("ViewController").GetComponent<ViewController>().AnimationAndInputOff();
                    tempObj.SendMessage("RemoveBlocker");
                    int Value1 = AppController.DiceRandomNumber;
                    AppController.DiceRandomNumber = 0;

                    tempObj.GetComponent<Coin>().Movement(Value1);
                    AppController.DiceRandomNumber = 0;
                }
                else if(tempObj.GetComponent<Coin>().TakeInput2)
                {
                    GameObject.Find("ViewController").GetComponent<ViewController>().AnimationAndInputOff();
                    tempObj.SendMessage("RemoveBlocker");
                    int Value2 = AppController.DiceRandomNUmber2;
                    AppController.DiceRandomNUmber2 = 0;

                    tempObj.GetComponent<Coin>().Movement(Value2);
                    AppController.DiceRandomNUmber2 = 0;
                }
                
                
            }
            else
            {
                // A chosen coin at tile 0 or below is brought on through NewPawnSpawned rather
                // than Movement, and neither die is zeroed on this path.
                GameObject.Find("ViewController").GetComponent<ViewController>().AnimationAndInputOff();
                tempObj.SendMessage("RemoveBlocker");
                tempObj.GetComponent<Coin>().NewPawnSpawned();
            }
        }
    }


    /// <summary>
    /// Passes the turn in the fixed order Red, Blue, Yellow, Green, Red. It first advances
    /// CurrentTurn, then starts the new colour's roll. A seat that is None, or whose coins have all
    /// reached FinalPosition, is skipped by calling this method again, which advances once more
    /// from the updated CurrentTurn. Nothing happens once IsGameOver is set.
    /// </summary>
    public void TurnUpdate()
    {
        
        if (!AppController.IsGameOver)
        {
            // Doubles belong to the previous colour, so the flag is cleared before the new turn
            // starts.
            AppController.sameDiceNumbers = false;
            AppController.isDiceReadyToRoll = true;
            // All dice and glows are hidden here. Each branch below shows only those of the colour
            // taking the turn.
            DiceGreen.SetActive(false);
            DiceBlue.SetActive(false);
            DiceRed.SetActive(false);
            DiceYellow.SetActive(false);
            RedGlow.SetActive(false);
            BlueGlow.SetActive(false);
            YellowGlow.SetActive(false);
            GreenGlow.SetActive(false);
            // Each branch checks the colour that is ending, and the next line switches CurrentTurn
            // to the colour that follows it.
            if (Coin.CurrentTurn == Coin.PawnType.Red)
            {
                // if blue is none
                bool hasPawnToMove = false;
                Coin.CurrentTurn = Coin.PawnType.Blue;
                if (UserSelection.BluePlayerState != UserSelection.PlayerState.None)
                {
                    GameObject[] pawnObjects = GameObject.Find("ViewController").GetComponent<ViewController>().BlueCoins;

                    // A colour may play if at least one of its first NumOfCoins coins is still
                    // below FinalPosition.
                    for (int i = 0; i < AppController.NumOfCoins; i++)
                    {
                        if (pawnObjects[i].GetComponent<Coin>().CurrentTilePosition < pawnObjects[i].GetComponent<Coin>().FinalPosition)
                        {
                            hasPawnToMove = true;
                        }
                    }

                    if (hasPawnToMove == true)
                    {
                        RedGlow.SetActive(false);
                        BlueGlow.SetActive(true);
                        // The dice object is activated before GameObject.Find looks it up by name,
                        // because Find does not return inactive objects.
                        DiceBlue.SetActive(true);
                        DiceRed.SetActive(false);

                        if (UserSelection.BluePlayerState == UserSelection.PlayerState.User)
                        {
                            
                            // A human seat's roll starts from the dice's own click handler. The
                            // return keeps the Cpu path from also running.
                            GameObject.Find("DiceBlue").GetComponent<DiceAnimController>().DiceInputClickEvent();
                            return;
                        }
                        else
                        {
                            // A Cpu seat's dice receives HandleChilds by SendMessage, and then the
                            // "new" animator trigger starts its roll.
                            GameObject.Find("DiceBlue").SendMessage("HandleChilds");
                            GameObject.Find("DiceBlue").GetComponent<Animator>().SetTrigger("new");
                        }
                    }
                    else
                    {
                        // Every coin of this colour is home, so the method runs again and advances
                        // past it. The reset of hasPawnToMove afterwards has no further effect.
                        TurnUpdate();
                        hasPawnToMove = false;

                    }
                }
                else
                {
                    // An empty seat is skipped the same way.
                    TurnUpdate();
                    
                }

            }
            else if (Coin.CurrentTurn == Coin.PawnType.Blue)
            {
                // if Yellow player is None
                bool hasPawnToMove = false;
                Coin.CurrentTurn = Coin.PawnType.Yellow;
                if (UserSelection.YellowPlayerState != UserSelection.PlayerState.None)
                {
                    GameObject[] pawnObjects = GameObject.Find("ViewController").GetComponent<ViewController>().YellowCoins;
                    for (int i = 0; i < AppController.NumOfCoins; i++)
                    {
                        if (pawnObjects[i].GetComponent<Coin>().CurrentTilePosition < pawnObjects[i].GetComponent<Coin>().FinalPosition)
                        {
                            hasPawnToMove = true;
                        }
                    }
                    if (hasPawnToMove == true)
                    {
                        YellowGlow.SetActive(true);
                        DiceYellow.SetActive(true);
                        DiceBlue.SetActive(false);
                        BlueGlow.SetActive(false);
                        if (UserSelection.YellowPlayerState == UserSelection.PlayerState.User)
                        {
                            GameObject.Find("DiceYellow").GetComponent<DiceAnimController>().DiceInputClickEvent();
                            return;
                        }
                        else
                        {
                            GameObject.Find("DiceYellow").SendMessage("HandleChilds");
                            GameObject.Find("DiceYellow").GetComponent<Animator>().SetTrigger("new");
                        }
                    }
                    else
                    {
                        TurnUpdate();
                        hasPawnToMove = false;

                    }
                }
                else
                {
                    TurnUpdate();
                    
                }

            }
            else if (Coin.CurrentTurn == Coin.PawnType.Yellow)
            {
                bool hasPawnToMove = false;
                Coin.CurrentTurn = Coin.PawnType.Green;
                if (UserSelection.GreenPlayerState != UserSelection.PlayerState.None)
                {
                    GameObject[] pawnObjects = GameObject.Find("ViewController").GetComponent<ViewController>().GreenCoins;
                    for (int i = 0; i < AppController.NumOfCoins; i++)
                    {
                        if (pawnObjects[i].GetComponent<Coin>().CurrentTilePosition < pawnObjects[i].GetComponent<Coin>().FinalPosition)
                        {
                            hasPawnToMove = true;
                        }
                    }
                    if (hasPawnToMove == true)
                    {
                        GreenGlow.SetActive(true);
                        DiceGreen.SetActive(true);
                        DiceYellow.SetActive(false);
                        YellowGlow.SetActive(false);
                        if (UserSelection.GreenPlayerState == UserSelection.PlayerState.User)
                        {
                            GameObject.Find("DiceGreen").GetComponent<DiceAnimController>().DiceInputClickEvent();
                            return;
                        }
                        else
                        {
                            GameObject.Find("DiceGreen").SendMessage("HandleChilds");
                            GameObject.Find("DiceGreen").GetComponent<Animator>().SetTrigger("new");
                        }
                    }
                    else
                    {
                        TurnUpdate();
                        hasPawnToMove = false;

                    }
                }
                else
                {
                    TurnUpdate();
                    
                }

            }
            else if (Coin.CurrentTurn == Coin.PawnType.Green)
            {
                bool hasPawnToMove = false;
                Coin.CurrentTurn = Coin.PawnType.Red;

                if (UserSelection.RedPlayerState != UserSelection.PlayerState.None)
                {
                    GameObject[] pawnObjects = GameObject.Find("ViewController").GetComponent<ViewController>().RedCoins;
                    for (int i = 0; i < AppController.NumOfCoins; i++)
                    {
                        if (pawnObjects[i].GetComponent<Coin>().CurrentTilePosition < pawnObjects[i].GetComponent<Coin>().FinalPosition)
                        {
                            hasPawnToMove = true;
                        }
                    }
                    if (hasPawnToMove == true)
                    {
                        RedGlow.SetActive(true);
                        DiceRed.SetActive(true);
                        DiceGreen.SetActive(false);
                        GreenGlow.SetActive(false);
                        if (UserSelection.RedPlayerState == UserSelection.PlayerState.User)
                        {
                            
                            GameObject.Find("DiceRed").GetComponent<DiceAnimController>().DiceInputClickEvent();
                            return;
                        }
                        else
                        {
                            GameObject.Find("DiceRed").SendMessage("HandleChilds");
                            GameObject.Find("DiceRed").GetComponent<Animator>().SetTrigger("new");
                        }
                    }
                    else
                    {
                        TurnUpdate();
                        hasPawnToMove = false;

                    }
                }
                else
                {
                    TurnUpdate();
                    
                }

            }
        }

    }

    /// <summary>
    /// Called with the coin that just moved. It runs the ViewController block and capture checks
    /// for the current colour, then decides what happens next. A capture or a coin reaching home
    /// refills a spent die and runs TurnFlowDiceRolled again, a single unspent die is played next,
    /// doubles give another roll, and otherwise the turn passes on.
    /// </summary>
    public void AfterMovementTurnCheck(GameObject obj)
    {
        
        // The mover's own colour gets a block check, and the three other colours are checked
        // against the moved coin. These calls can set the isCoinKilled and isReachedHome flags
        // that are read next.
        if (Coin.CurrentTurn == Coin.PawnType.Red)
        {
            GameObject.Find("ViewController").GetComponent<ViewController>().RedBlockCheck(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().YellowValues(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().BlueValues(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().GreenValues(obj);

        }
        else if (Coin.CurrentTurn == Coin.PawnType.Yellow)
        {
            GameObject.Find("ViewController").GetComponent<ViewController>().YellowBlockCheck(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().RedValues(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().BlueValues(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().GreenValues(obj);
        }
        else if (Coin.CurrentTurn == Coin.PawnType.Blue)
        {
            GameObject.Find("ViewController").GetComponent<ViewController>().BlueBlockCheck(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().RedValues(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().YellowValues(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().GreenValues(obj);

        }
        else if (Coin.CurrentTurn == Coin.PawnType.Green)
        {
            GameObject.Find("ViewController").GetComponent<ViewController>().GreenBlockCheck(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().RedValues(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().BlueValues(obj);
            GameObject.Find("ViewController").GetComponent<ViewController>().YellowValues(obj);
        }
        // A capture is handled before a coin reaching home, and its flag is cleared here so it is
        // only handled once.
        if (AppController.isCoinKilled)
        {
            Debug.Log("HasKilledCoin");
            AppController.isCoinKilled = false;
            // The first spent die is refilled with 20 and the move check is run again after 0.3
            // seconds. For example, if the dice were 3 and 4 and the 3 made the capture, the next
            // pass offers moves of 20 and 4.
            if (AppController.DiceRandomNumber == 0)
            {
                Debug.Log("Dice Random Number first check");
                AppController.DiceRandomNumber = 20;
                Invoke("TurnFlowDiceRolled",.3f);
            }
            else if (AppController.DiceRandomNUmber2 == 0)
            {
                Debug.Log("Dice RandOm Number 2 Check");

                AppController.DiceRandomNUmber2 = 20;
                Invoke("TurnFlowDiceRolled", 0.3f);
            }
        }
        else if (AppController.isReachedHome)
        {
            // Reaching home is handled the same way, except the spent die is refilled with 10.
            AppController.isReachedHome = false;

            if (AppController.DiceRandomNumber == 0)
            {
                AppController.DiceRandomNumber = 10;
                 Invoke("TurnFlowDiceRolled", 0.3f);
            }
            else if (AppController.DiceRandomNUmber2 == 0)
            {
                AppController.DiceRandomNUmber2 = 10;
                Invoke("TurnFlowDiceRolled", 0.3f);
            }
        }
        else if(AppController.DiceRandomNumber == 0 && AppController.DiceRandomNUmber2 > 0)
        {
            // Only the second die is left, so the same colour plays it after 0.3 seconds.
            Invoke("TurnFlowDiceRolled", 0.3f);
        }
        else if(AppController.DiceRandomNUmber2 == 0 && AppController.DiceRandomNumber > 0)
        {
            // Only the first die is left, handled the same way.
            Invoke("TurnFlowDiceRolled", 0.3f);
        }
        
        else
        {
            // Both dice are spent. After doubles the same colour rolls again and the flag is
            // cleared so the next pair of dice is judged afresh. Without doubles, TurnUpdate
            // passes the turn after 0.3 seconds.
            if (AppController.sameDiceNumbers)
            {
                AppController.sameDiceNumbers = false;

                if (Coin.CurrentTurn == Coin.PawnType.Red)
                {
                    // A Cpu seat starts its next roll at once through the dice animation. A human
                    // seat is only re-armed with isDiceReadyToRoll and must click its dice.
                    if (UserSelection.RedPlayerState == UserSelection.PlayerState.Cpu)
                    {
                        GameObject.Find("DiceRed").SendMessage("HandleChilds");
                        GameObject.Find("DiceRed").GetComponent<Animator>().SetTrigger("new");
                    }
                    else
                    {
                        AppController.isDiceReadyToRoll = true;
                    }
                }
                else if (Coin.CurrentTurn == Coin.PawnType.Green)
                {
                    if (UserSelection.GreenPlayerState == UserSelection.PlayerState.Cpu)
                    {
                        GameObject.Find("DiceGreen").SendMessage("HandleChilds");
                        GameObject.Find("DiceGreen").GetComponent<Animator>().SetTrigger("new");
                    }
                    else
                    {
                        AppController.isDiceReadyToRoll = true;
                    }
                }
                else if (Coin.CurrentTurn == Coin.PawnType.Blue)
                {
                    if (UserSelection.BluePlayerState == UserSelection.PlayerState.Cpu)
                    {
                        GameObject.Find("DiceBlue").SendMessage("HandleChilds");
                        GameObject.Find("DiceBlue").GetComponent<Animator>().SetTrigger("new");
                    }
                    else
                    {
                        AppController.isDiceReadyToRoll = true;
                    }
                }
                // This is a separate if rather than part of the else-if chain, but CurrentTurn
                // holds only one colour, so at most one of these four blocks runs.
                if (Coin.CurrentTurn == Coin.PawnType.Yellow)
                {
                    if (UserSelection.YellowPlayerState == UserSelection.PlayerState.Cpu)
                    {
                        GameObject.Find("DiceYellow").SendMessage("HandleChilds");
                        GameObject.Find("DiceYellow").GetComponent<Animator>().SetTrigger("new");
                    }
                    else
                    {
                        AppController.isDiceReadyToRoll = true;
                    }
                }
            }
            else
                Invoke("TurnUpdate",0.3f);
        }
    }
   

}
