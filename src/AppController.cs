/*
 * Game-wide state shared by the scenes: the rule choices, the dice values, the turn and dialog flags
 * and the icons chosen per colour. Static, so it lives across scene loads.
 */
using UnityEngine;

public class AppController
{
    // Set up in the player selection scene.
    public static int NumOfCoins = 4;
    public static int numberOfPlayers;
    public static int playersLeft;
    public static bool IsLudo2;
    public static bool ShowSafeCell;
    public static bool MustKillAnOpponent;
    public static bool TurnOnKilling;
    public static bool TurnOnReachingHome;
    public static bool SixGivesAnotherTurn;
    public static bool SixAlsoBringsCoinOut;
    public static Sprite redUserIcon, blueUserIcon, yellowUserIcon, greenUserIcon;

    // Menu settings.
    public static bool isMusic = true;
    public static bool isSound = true;

    // Dialog flags: _isDialogue is set while a dialog is open; isDialogue and isExitDialoge are only read.
    public static bool _isDialogue;
    public static bool isDialogue;
    public static bool isExitDialoge;

    // The board's turn state.
    public static int DiceRandomNumber;
    public static int DiceRandomNUmber2;
    public static Sprite numSaved;
    public static bool isDiceReadyToRoll;
    public static bool sameDiceNumbers;
    public static bool isCoinKilled;
    public static bool isReachedHome;
    public static bool IsGameOver;
    public static bool isRedCleared, isBlueCleared, isYellowCleared, isGreenCleared;

    // Sizes are given for a 720 by 1280 portrait frame and scaled to the screen.
    const float referenceWidth = 720, referenceHeight = 1280;

    public static float getMWidth(float size)
    {
        return size * Screen.width / referenceWidth;
    }

    public static float getMHeight(float size)
    {
        return size * Screen.height / referenceHeight;
    }
}
