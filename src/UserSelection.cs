/*
 * Lets each colour slot cycle between computer, male player, female player and empty on click. The
 * choice goes into static per-colour PlayerState fields, and the matching icon sprite goes into
 * AppController. Each instance sets one of IsGreen, IsBlue, IsRed or IsYellow and starts that
 * colour as a computer player with the droid icon. The same click also steps through the newGames
 * objects so that one of them is shown at a time.
 */
using UnityEngine;

public class UserSelection : MonoBehaviour
{
    public bool IsGreen;
    public bool IsBlue;
    public bool IsRed;
    public bool IsYellow;
    /// <summary>
    /// The stepping code below indexes this array from 0 to 3, so it needs at least four entries.
    /// </summary>
    public GameObject[] newGames;
    /// <summary>
    /// Index of the newGames entry made active by the last click; it starts at 0.
    /// </summary>
    int currentValue;
    public enum PlayerState
    {
        User, None, Cpu
    };
    /// <summary>
    /// These are static, so other scripts can read each colour's choice; every instance with that
    /// colour flag resets its colour to Cpu in Start.
    /// </summary>
    public static PlayerState RedPlayerState;
    public static PlayerState GreenPlayerState;
    public static PlayerState BluePlayerState;
    public static PlayerState YellowPlayerState;
    public Sprite male;
    public Sprite female;
    public Sprite droid;
    public Sprite none;

    /// <summary>
    /// Separates the male and female sub-states of User for this instance, since PlayerState has a
    /// single User value.
    /// </summary>
    bool isMale = false;

    void Start()
    {
        if (IsGreen)
        {
            AppController.greenUserIcon = droid;
        }
        if (IsYellow)
        {
            AppController.yellowUserIcon = droid;
        }
        if (IsBlue)
        {
            AppController.blueUserIcon = droid;
        }
        if (IsRed)
        {
            AppController.redUserIcon = droid;
        }
        // Incremented once per instance in Start, whatever colour flags the instance has.
        AppController.numberOfPlayers++;
        if (IsGreen)
        {
            GreenPlayerState = PlayerState.Cpu;
        }
        if (IsBlue)
        {
            BluePlayerState = PlayerState.Cpu;
        }
        if (IsRed)
        {
            RedPlayerState = PlayerState.Cpu;
        }
        if (IsYellow)
        {
            YellowPlayerState = PlayerState.Cpu;
        }
    }

    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && AppController._isDialogue == false)
        {
            #region User Selectoin
            // Cycle per click: Cpu becomes User with the male icon, then User female, then None
            // with the none icon, then Cpu with the droid icon again. Only the chain for the
            // colour flags set on this instance runs.
            if (IsGreen)
            {
                if (GreenPlayerState == PlayerState.Cpu)
                {
                    GreenPlayerState = PlayerState.User;
                    AppController.greenUserIcon = male;
                    isMale = true;
                }
                else
                    if (GreenPlayerState == PlayerState.User && isMale == true)
                {
                    isMale = false;
                    AppController.greenUserIcon = female;
                }
                else
                        if (GreenPlayerState == PlayerState.User && isMale == false)
                {
                    isMale = false;
                    AppController.greenUserIcon = none;
                    GreenPlayerState = PlayerState.None;
                }
                else if (GreenPlayerState == PlayerState.None)
                {
                    AppController.greenUserIcon = droid;
                    GreenPlayerState = PlayerState.Cpu;
                }
            }

            if (IsBlue)
            {
                if (BluePlayerState == PlayerState.Cpu)
                {
                    BluePlayerState = PlayerState.User;
                    AppController.blueUserIcon = male;
                    isMale = true;
                }
                else
                    if (BluePlayerState == PlayerState.User && isMale == true)
                {
                    AppController.blueUserIcon = female;
                    isMale = false;
                }
                else
                        if (BluePlayerState == PlayerState.User && isMale == false)
                {
                    isMale = false;
                    AppController.blueUserIcon = none;
                    BluePlayerState = PlayerState.None;
                }

                else
                {
                    // Only None reaches this branch, because Cpu and both User cases are handled
                    // above.
                    BluePlayerState = PlayerState.Cpu;
                    AppController.blueUserIcon = droid;
                }
            }

            if (IsRed)
            {
                if (RedPlayerState == PlayerState.Cpu)
                {
                    isMale = true;
                    AppController.redUserIcon = male;
                    RedPlayerState = PlayerState.User;
                }
                else
                    if (RedPlayerState == PlayerState.User && isMale == true)
                {
                    isMale = false;
                    AppController.redUserIcon = female;
                }
                else
                        if (RedPlayerState == PlayerState.User && isMale == false)
                {
                    isMale = false;
                    AppController.redUserIcon = none;
                    RedPlayerState = PlayerState.None;
                }

                else
                {
                    AppController.redUserIcon = droid;
                    RedPlayerState = PlayerState.Cpu;
                }
            }

            if (IsYellow)
            {
                if (YellowPlayerState == PlayerState.Cpu)
                {
                    isMale = true;
                    AppController.yellowUserIcon = male;
                    YellowPlayerState = PlayerState.User;

                }
                else
                    if (YellowPlayerState == PlayerState.User && isMale == true)
                {
                    isMale = false;
                    AppController.yellowUserIcon = female;

                }
                else
                        if (YellowPlayerState == PlayerState.User && isMale == false)
                {
                    isMale = false;
                    AppController.yellowUserIcon = none;

                    YellowPlayerState = PlayerState.None;
                }
                else
                {
                    AppController.yellowUserIcon = droid;
                    YellowPlayerState = PlayerState.Cpu;
                }
            }

            #endregion


            // Steps the shown newGames entry downward and wraps around. Starting from 0,
            // successive clicks go 0 to 3, 3 to 2, 2 to 1 and 1 to 0, each time deactivating the
            // entry just left.
            if (currentValue > 0)
            {
                currentValue--;
                // currentValue has just been lowered, so currentValue + 1 is the entry that was
                // active before this click; for example, coming from 2, it hides 2 and shows 1.
                newGames[currentValue + 1].gameObject.SetActive(false);
                newGames[currentValue].gameObject.SetActive(true);
            }
            else
            {
                // In the wrap case only entry 0 is hidden and entry 3 shown, so entries 1 and 2
                // are expected to be inactive already.
                currentValue = 3;
                newGames[0].gameObject.SetActive(false);
                newGames[currentValue].gameObject.SetActive(true);
            }
        }


    }
}
