/*
 * Coin-count button. Start resets AppController.NumOfCoins to 4. A click outside a dialogue stores
 * this button's number there, then enables the onSprites renderers and disables the offSprites
 * ones.
 */
using UnityEngine;

public class NumberOfCoins : MonoBehaviour
{
    public GameObject[] onSprites;
    public GameObject[] offSprites;
    bool  IsTrue;
    public int number;

    // Use this for initialization
    void Start()
    {
        // Every instance writes 4 on Start, so 4 is the count until a button is clicked.
        AppController.NumOfCoins = 4;
    }

    // Update is called once per frame
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            if (AppController._isDialogue == false)
            {
                AppController.NumOfCoins = number;
                for (int i = 0; i < onSprites.Length; i++)
                {
                    onSprites[i].GetComponent<SpriteRenderer>().enabled = true;

                }
                for (int i = 0; i < offSprites.Length; i++)
                {
                    offSprites[i].GetComponent<SpriteRenderer>().enabled = false;

                }
            }
        }
    }

}
