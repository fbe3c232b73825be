/*
 * Holds the four colors' pawns and the board's safe tiles, and supplies board rules the game calls
 * per move. Start prepares the board from UserSelection and AppController: Cpu pawns lose their
 * colliders, pawns of seated colors are shown, and safe-cell sprites are hidden unless
 * ShowSafeCell is set. After a move, callers use CheckPawnsAtSamePos to fan out stacked pawns, the
 * BlockCheck methods to record same-color pairs in GameManager.blockedIndexes, and the Values
 * methods to send captured pawns home. The ValuesAi methods answer the capture question for a tile
 * number without changing anything.
 */
using UnityEngine;
using System.Collections;

public class ViewController : MonoBehaviour
{
    /// <summary>
    /// The four pawn arrays are read by index in parallel. Start and CheckPawnsAtSamePos index all
    /// four up to AppController.NumOfCoins, while AnimationAndInputOff and AnimationStoper index
    /// all four up to RedCoins.Length, so each array must be at least that long.
    /// </summary>
    public GameObject[] RedCoins;
    public GameObject[] YellowCoins;
    public GameObject[] BlueCoins;
    public GameObject[] GreenCoins;
    /// <summary>
    /// Tile positions compared with Coin.CurrentTilePosition. A pawn on one of these is not
    /// captured by the Values methods, and the ValuesAi methods return false for it.
    /// </summary>
    public int[] SafePositions;
    /// <summary>
    /// Sprite objects whose renderers Start turns off when AppController.ShowSafeCell is false, so
    /// the SafeCells toggle takes effect when this scene starts.
    /// </summary>
    public GameObject[] safeCells;
    // Use this for initialization
    void Start()
    {
        // Forces four pawns per color whatever the earlier value was, so the loops below and
        // CheckPawnsAtSamePos touch indices 0 to 3.
        AppController.NumOfCoins = 4;
        // Cpu pawns get their colliders disabled, so clicks cannot select them; pawns of other
        // states keep their collider as set in the scene.
        for (int i = 0; i < AppController.NumOfCoins; i++)
        {
            if (UserSelection.RedPlayerState == UserSelection.PlayerState.Cpu)
                RedCoins[i].GetComponent<Collider2D>().enabled = false;

            if (UserSelection.YellowPlayerState == UserSelection.PlayerState.Cpu)
                YellowCoins[i].GetComponent<Collider2D>().enabled = false;

            if (UserSelection.GreenPlayerState == UserSelection.PlayerState.Cpu)
                GreenCoins[i].GetComponent<Collider2D>().enabled = false;

            if (UserSelection.BluePlayerState == UserSelection.PlayerState.Cpu)
                BlueCoins[i].GetComponent<Collider2D>().enabled = false;

        }

        // Renderers are only switched on here, so pawns of a None color keep whatever renderer
        // state the scene gave them.
        for (int i = 0; i < AppController.NumOfCoins; i++)
        {
            if (UserSelection.RedPlayerState == UserSelection.PlayerState.User || UserSelection.RedPlayerState == UserSelection.PlayerState.Cpu)
                RedCoins[i].GetComponent<SpriteRenderer>().enabled = true;

            if (UserSelection.YellowPlayerState == UserSelection.PlayerState.User || UserSelection.YellowPlayerState == UserSelection.PlayerState.Cpu)
                YellowCoins[i].GetComponent<SpriteRenderer>().enabled = true;

            if (UserSelection.GreenPlayerState == UserSelection.PlayerState.User || UserSelection.GreenPlayerState == UserSelection.PlayerState.Cpu)
                GreenCoins[i].GetComponent<SpriteRenderer>().enabled = true;

            if (UserSelection.BluePlayerState == UserSelection.PlayerState.User || UserSelection.BluePlayerState == UserSelection.PlayerState.Cpu)
                BlueCoins[i].GetComponent<SpriteRenderer>().enabled = true;
        }

        if (AppController.ShowSafeCell == false)

        {
            for (int i = 0; i < safeCells.Length; i++)
            {
                safeCells[i].GetComponent<SpriteRenderer>().enabled = false;
            }
        }


    }



    /// <summary>
    /// Fans out pawns sharing pawnToBeCompared's tile. It lists pawnToBeCompared first, then each
    /// other pawn, among the first NumOfCoins of every color, whose CurrentTilePosition equals its
    /// own. The first stays put, and the pawn at list index i is shifted by 0.15 * i, down on a
    /// vertical tile or left on a horizontal one. For three pawns on one horizontal tile, the
    /// second moves 0.15 left and the third 0.30 left. The shift is added to each pawn's current
    /// position.
    /// </summary>
    public void CheckPawnsAtSamePos(GameObject pawnToBeCompared)
    {
        ArrayList pawnsWithSamePos = new ArrayList();

        pawnsWithSamePos.Add(pawnToBeCompared);


        for (int i = 0; i < AppController.NumOfCoins; i++)
        {

            if (RedCoins[i] != pawnToBeCompared && RedCoins[i].GetComponent<Coin>().CurrentTilePosition ==
                pawnToBeCompared.GetComponent<Coin>().CurrentTilePosition)
            {
                pawnsWithSamePos.Add(RedCoins[i]);
            }

            if (GreenCoins[i] != pawnToBeCompared && GreenCoins[i].GetComponent<Coin>().CurrentTilePosition ==
               pawnToBeCompared.GetComponent<Coin>().CurrentTilePosition)
            {
                pawnsWithSamePos.Add(GreenCoins[i]);
            }

            if (BlueCoins[i] != pawnToBeCompared && BlueCoins[i].GetComponent<Coin>().CurrentTilePosition ==
                pawnToBeCompared.GetComponent<Coin>().CurrentTilePosition)
            {
                pawnsWithSamePos.Add(BlueCoins[i]);
            }

            if (YellowCoins[i] != pawnToBeCompared && YellowCoins[i].GetComponent<Coin>().CurrentTilePosition ==
                pawnToBeCompared.GetComponent<Coin>().CurrentTilePosition)
            {
                pawnsWithSamePos.Add(YellowCoins[i]);
            }
        }

        // With only pawnToBeCompared in the list, nothing moves.
        if (pawnsWithSamePos.Count > 1)
        {
            for (int i = 1; i < pawnsWithSamePos.Count; i++)
            {
                GameObject pawn = (GameObject)pawnsWithSamePos[i];



                // Direction comes from the TilesUniqueId on each pawn's own Coin.obj.
                if (pawn.GetComponent<Coin>().obj.GetComponent<TilesUniqueId>().isVertical == true)
                {
                    pawn.transform.position = new Vector3
                     (pawn.transform.position.x, pawn.transform.position.y - 0.15f * i, pawn.transform.position.z);
                }
                else
                {
                    pawn.transform.position = new Vector3
                     (pawn.transform.position.x - 0.15f * i, pawn.transform.position.y, pawn.transform.position.z);
                    print(pawn.GetComponent<Coin>().obj.GetComponent<TilesUniqueId>() + " no Horizontal tile with pawn name " + pawn.name + " " + pawn.transform.position.x);
                }
            }



        }
    }

    /// <summary>
    /// Stops all pawns from animating and taking input. For each index it disables the Animator,
    /// hides the first child object, and clears both TakeInput and TakeInput2 on the Coin. It then
    /// sets local scale back to 1, because disabling an Animator leaves the transform as it was.
    /// </summary>
    public void AnimationAndInputOff()
    {

        for (int i = 0; i < RedCoins.Length; i++)
        {
            RedCoins[i].GetComponent<Animator>().enabled = false;
            RedCoins[i].transform.GetChild(0).gameObject.SetActive(false);
            RedCoins[i].GetComponent<Coin>().TakeInput = false;
            RedCoins[i].GetComponent<Coin>().TakeInput2 = false;
            RedCoins[i].transform.localScale = new Vector3(1, 1, 1);

            YellowCoins[i].transform.GetChild(0).gameObject.SetActive(false);
            YellowCoins[i].GetComponent<Animator>().enabled = false;
            YellowCoins[i].GetComponent<Coin>().TakeInput = false;
            YellowCoins[i].GetComponent<Coin>().TakeInput2 = false;
            YellowCoins[i].transform.localScale = new Vector3(1, 1, 1);

            BlueCoins[i].GetComponent<Animator>().enabled = false;
            BlueCoins[i].transform.GetChild(0).gameObject.SetActive(false);
            BlueCoins[i].GetComponent<Coin>().TakeInput = false;
            BlueCoins[i].GetComponent<Coin>().TakeInput2 = false;
            BlueCoins[i].transform.localScale = new Vector3(1, 1, 1);


            GreenCoins[i].GetComponent<Animator>().enabled = false;
            GreenCoins[i].GetComponent<Coin>().TakeInput = false;
            GreenCoins[i].GetComponent<Coin>().TakeInput2 = false;
            GreenCoins[i].transform.GetChild(0).gameObject.SetActive(false);
            GreenCoins[i].transform.localScale = new Vector3(1, 1, 1);

        }


    }

    /// <summary>
    /// Lighter form of AnimationAndInputOff: stops the Animator and hides the first child for every
    /// pawn, but leaves TakeInput, TakeInput2 and scale unchanged.
    /// </summary>
    public void AnimationStoper()
    {

        for (int i = 0; i < RedCoins.Length; i++)
        {
            RedCoins[i].GetComponent<Animator>().enabled = false;
            RedCoins[i].transform.GetChild(0).gameObject.SetActive(false);

            BlueCoins[i].GetComponent<Animator>().enabled = false;
            BlueCoins[i].transform.GetChild(0).gameObject.SetActive(false);


            GreenCoins[i].GetComponent<Animator>().enabled = false;
            GreenCoins[i].transform.GetChild(0).gameObject.SetActive(false);

            YellowCoins[i].GetComponent<Animator>().enabled = false;
            YellowCoins[i].transform.GetChild(0).gameObject.SetActive(false);

        }


    }

    /// <summary>
    /// Sets hasKilledOpponent on every pawn of the color whose turn it is, per Coin.CurrentTurn.
    /// The Values methods call it once for each pawn they send home, so the credit goes to the
    /// mover's color, not the captured one. This method only ever sets the flag to true.
    /// </summary>
    public void SetValueForKilledOpponent()
    {
        if (Coin.CurrentTurn == Coin.PawnType.Blue)
        {
            for (int i = 0; i < BlueCoins.Length; i++)
            {
                BlueCoins[i].GetComponent<Coin>().hasKilledOpponent = true;
            }
        }
        else if (Coin.CurrentTurn == Coin.PawnType.Green)
        {
            for (int i = 0; i < GreenCoins.Length; i++)
            {
                GreenCoins[i].GetComponent<Coin>().hasKilledOpponent = true;
            }
        }
        else if (Coin.CurrentTurn == Coin.PawnType.Yellow)
        {
            for (int i = 0; i < YellowCoins.Length; i++)
            {
                YellowCoins[i].GetComponent<Coin>().hasKilledOpponent = true;
            }
        }
        else if (Coin.CurrentTurn == Coin.PawnType.Red)
        {
            for (int i = 0; i < RedCoins.Length; i++)
            {
                RedCoins[i].GetComponent<Coin>().hasKilledOpponent = true;
            }
        }



    }

    /// <summary>
    /// Records a same-color pair on one tile as a blockade. For each other red pawn on redObj's
    /// tile, provided that tile is above 0, it takes the first entry of GameManager.blockedIndexes
    /// that is 0 or below and writes the tile there. It then links the two pawns: both get
    /// isPathBlocker, each other's object in otherPathBlocker, and the slot number in
    /// blockedPathIndex. Positions of 0 or below never form a block, and with no free slot nothing
    /// is recorded.
    /// </summary>
    public void RedBlockCheck(GameObject redObj)
    {
        for (int i = 0; i < RedCoins.Length; i++)
        {
            if (redObj != RedCoins[i] && redObj.GetComponent<Coin>().CurrentTilePosition == RedCoins[i].GetComponent<Coin>().CurrentTilePosition
            && RedCoins[i].GetComponent<Coin>().CurrentTilePosition > 0)
            {
                // GameManager is looked up by name on each access, so the scene needs an object
                // named GameManager carrying a GameManager component.
                for (int j = 0; j < GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes.Length; j++)
                {
                    if (GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes[j] <= 0)
                    {
                        GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes[j] = redObj.GetComponent<Coin>().CurrentTilePosition;
                        redObj.GetComponent<Coin>().isPathBlocker = true;
                        redObj.GetComponent<Coin>().otherPathBlocker = RedCoins[i];
                        RedCoins[i].GetComponent<Coin>().isPathBlocker = true;
                        RedCoins[i].GetComponent<Coin>().otherPathBlocker = redObj;
                        Debug.Log(" Red Path Blocked");
                        RedCoins[i].GetComponent<Coin>().blockedPathIndex = j;
                        redObj.GetComponent<Coin>().blockedPathIndex = j;

                        // The break ends only the slot search. The outer loop continues, so each
                        // further red pawn on the same tile claims another slot and replaces
                        // redObj's link.
                        break;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Captures red pawns on coinType's tile. If that tile is not in SafePositions, each red pawn
    /// whose CurrentTilePosition equals it goes back through Coin.ResetToHome, and
    /// SetValueForKilledOpponent runs once per pawn sent home. Example: with SafePositions holding
    /// 1 and 9, landing on 14 where one red pawn stands sends it home, while landing on 9 leaves
    /// it.
    /// </summary>
    public void RedValues(GameObject coinType)
    {
        bool safecheck = false;
        for (int i = 0; i < SafePositions.Length; i++)
        {
            if (coinType.GetComponent<Coin>().CurrentTilePosition == SafePositions[i])
            {
                safecheck = true;
            }
        }

        if (safecheck == false)
        {

            for (int i = 0; i < RedCoins.Length; i++)
            {
                if (coinType.GetComponent<Coin>().CurrentTilePosition == RedCoins[i].GetComponent<Coin>().CurrentTilePosition)
                {
                    RedCoins[i].GetComponent<Coin>().ResetToHome();
                    SetValueForKilledOpponent();
                }
            }
        }

    }

    /// <summary>
    /// Same pairing as RedBlockCheck for yellow pawns, using the one blockedIndexes array shared by
    /// all colors, so every color draws from the same free slots.
    /// </summary>
    public void YellowBlockCheck(GameObject yellowObj)
    {
        for (int i = 0; i < YellowCoins.Length; i++)
        {
            if (yellowObj != YellowCoins[i] && yellowObj.GetComponent<Coin>().CurrentTilePosition == YellowCoins[i].GetComponent<Coin>().CurrentTilePosition
            && YellowCoins[i].GetComponent<Coin>().CurrentTilePosition > 0)
            {
                for (int j = 0; j < GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes.Length; j++)
                {
                    if (GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes[j] <= 0)
                    {
                        GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes[j] = yellowObj.GetComponent<Coin>().CurrentTilePosition;
                        yellowObj.GetComponent<Coin>().isPathBlocker = true;
                        yellowObj.GetComponent<Coin>().otherPathBlocker = YellowCoins[i];
                        YellowCoins[i].GetComponent<Coin>().isPathBlocker = true;
                        YellowCoins[i].GetComponent<Coin>().otherPathBlocker = yellowObj;
                        Debug.Log(" Yellow Path Blocked");
                        YellowCoins[i].GetComponent<Coin>().blockedPathIndex = j;
                        yellowObj.GetComponent<Coin>().blockedPathIndex = j;
                        break;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Same capture rule as RedValues, applied to yellow pawns on coinType's tile.
    /// </summary>
    public void YellowValues(GameObject coinType)
    {
        bool safecheck = false;
        for (int i = 0; i < SafePositions.Length; i++)
        {
            if (coinType.GetComponent<Coin>().CurrentTilePosition == SafePositions[i])
            {
                safecheck = true;
            }
        }

        if (safecheck == false)
        {
            for (int i = 0; i < RedCoins.Length; i++)
            {
                if (coinType.GetComponent<Coin>().CurrentTilePosition == YellowCoins[i].GetComponent<Coin>().CurrentTilePosition)
                {
                    YellowCoins[i].GetComponent<Coin>().ResetToHome();
                    SetValueForKilledOpponent();
                }
            }
        }


    }


    /// <summary>
    /// Same pairing as RedBlockCheck for blue pawns.
    /// </summary>
    public void BlueBlockCheck(GameObject blueObj)
    {
        for (int i = 0; i < BlueCoins.Length; i++)
        {
            if (blueObj != BlueCoins[i] && blueObj.GetComponent<Coin>().CurrentTilePosition == BlueCoins[i].GetComponent<Coin>().CurrentTilePosition
            && BlueCoins[i].GetComponent<Coin>().CurrentTilePosition > 0)
            {
                for (int j = 0; j < GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes.Length; j++)
                {
                    if (GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes[j] <= 0)
                    {
                        GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes[j] = blueObj.GetComponent<Coin>().CurrentTilePosition;
                        blueObj.GetComponent<Coin>().isPathBlocker = true;
                        blueObj.GetComponent<Coin>().otherPathBlocker = BlueCoins[i];
                        BlueCoins[i].GetComponent<Coin>().isPathBlocker = true;
                        BlueCoins[i].GetComponent<Coin>().otherPathBlocker = blueObj;
                        Debug.Log(" blue Path Blocked");
                        BlueCoins[i].GetComponent<Coin>().blockedPathIndex = j;
                        blueObj.GetComponent<Coin>().blockedPathIndex = j;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same capture rule as RedValues, applied to blue pawns.
    /// </summary>
    public void BlueValues(GameObject coinType)
    {
        bool safecheck = false;
        for (int i = 0; i < SafePositions.Length; i++)
        {
            if (coinType.GetComponent<Coin>().CurrentTilePosition == SafePositions[i])
            {
                safecheck = true;
            }
        }

        if (safecheck == false)
        {
            for (int i = 0; i < RedCoins.Length; i++)
            {
                if (coinType.GetComponent<Coin>().CurrentTilePosition == BlueCoins[i].GetComponent<Coin>().CurrentTilePosition)
                {
                    BlueCoins[i].GetComponent<Coin>().ResetToHome();
                    SetValueForKilledOpponent();
                }
            }
        }
    }




    /// <summary>
    /// Same pairing as RedBlockCheck for green pawns.
    /// </summary>
    public void GreenBlockCheck(GameObject greenObj)
    {
        for (int i = 0; i < GreenCoins.Length; i++)
        {
            if (greenObj != GreenCoins[i] && greenObj.GetComponent<Coin>().CurrentTilePosition == GreenCoins[i].GetComponent<Coin>().CurrentTilePosition
            && GreenCoins[i].GetComponent<Coin>().CurrentTilePosition > 0)
            {
                for (int j = 0; j < GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes.Length; j++)
                {
                    if (GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes[j] <= 0)
                    {
                        GameObject.Find("GameManager").GetComponent<GameManager>().blockedIndexes[j] = greenObj.GetComponent<Coin>().CurrentTilePosition;
                        greenObj.GetComponent<Coin>().isPathBlocker = true;
                        greenObj.GetComponent<Coin>().otherPathBlocker = GreenCoins[i];
                        GreenCoins[i].GetComponent<Coin>().isPathBlocker = true;
                        GreenCoins[i].GetComponent<Coin>().otherPathBlocker = greenObj;
                        Debug.Log(" Green Path Blocked");
                        GreenCoins[i].GetComponent<Coin>().blockedPathIndex = j;
                        greenObj.GetComponent<Coin>().blockedPathIndex = j;
                        break;
                    }
                }

            }
        }
    }

    /// <summary>
    /// Same capture rule as RedValues, applied to green pawns.
    /// </summary>
    public void GreenValues(GameObject coinType)
    {
        bool safecheck = false;
        for (int i = 0; i < SafePositions.Length; i++)
        {
            if (coinType.GetComponent<Coin>().CurrentTilePosition == SafePositions[i])
            {
                safecheck = true;
            }
        }

        if (safecheck == false)
        {
            for (int i = 0; i < RedCoins.Length; i++)
            {
                if (coinType.GetComponent<Coin>().CurrentTilePosition == GreenCoins[i].GetComponent<Coin>().CurrentTilePosition)
                {
                    GreenCoins[i].GetComponent<Coin>().ResetToHome();
                    SetValueForKilledOpponent();
                }
            }
        }
    }



    /// <summary>
    /// Answers the capture question for the AI without side effects. It returns true when tile
    /// number is not in SafePositions and at least one red pawn stands on it, the same condition
    /// under which RedValues sends pawns home. With SafePositions {1, 9}: number 14 with one red
    /// pawn there gives true, number 9 gives false however many red pawns are there, and an empty
    /// tile gives false.
    /// </summary>
    public bool RedValuesAi(int number)
    {
        bool safecheck = false;
        for (int i = 0; i < SafePositions.Length; i++)
        {
            if (number == SafePositions[i])
            {
                safecheck = true;
            }
        }

        if (safecheck == false)
        {
            // The count itself is not returned; only whether it is above zero matters.
            int block = 0;
            for (int i = 0; i < RedCoins.Length; i++)
            {
                if (number == RedCoins[i].GetComponent<Coin>().CurrentTilePosition)
                {
                    block++;
                }
            }
            if (block > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same test as RedValuesAi against the green pawns.
    /// </summary>
    public bool GreenValuesAi(int number)
    {
        bool safecheck = false;
        for (int i = 0; i < SafePositions.Length; i++)
        {
            if (number == SafePositions[i])
            {
                safecheck = true;
            }
        }

        if (safecheck == false)
        {
            int block = 0;
            for (int i = 0; i < GreenCoins.Length; i++)
            {
                if (number == GreenCoins[i].GetComponent<Coin>().CurrentTilePosition)
                {
                    block++;
                }
            }
            if (block > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same test as RedValuesAi against the yellow pawns.
    /// </summary>
    public bool YellowValuesAi(int number)
    {
        bool safecheck = false;
        for (int i = 0; i < SafePositions.Length; i++)
        {
            if (number == SafePositions[i])
            {
                safecheck = true;
            }
        }

        if (safecheck == false)
        {
            int block = 0;
            for (int i = 0; i < YellowCoins.Length; i++)
            {
                if (number == YellowCoins[i].GetComponent<Coin>().CurrentTilePosition)
                {
                    block++;
                }
            }
            if (block > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }
    }



    /// <summary>
    /// Same test as RedValuesAi against the blue pawns.
    /// </summary>
    public bool BlueValuesAi(int number)
    {
        bool safecheck = false;
        for (int i = 0; i < SafePositions.Length; i++)
        {
            if (number == SafePositions[i])
            {
                safecheck = true;
            }
        }

        if (safecheck == false)
        {
            int block = 0;
            for (int i = 0; i < BlueCoins.Length; i++)
            {
                if (number == BlueCoins[i].GetComponent<Coin>().CurrentTilePosition)
                {
                    block++;
                }
            }
            if (block > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }
    }

}
