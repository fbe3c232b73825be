/*
 * Each click toggles mute on this object's AudioSource and swaps the sprite to match. isSound
 * starts false, so the first click mutes and shows soundOff, and the second unmutes and shows
 * soundOn.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    bool isSound;
    public Sprite soundOff, soundOn;


    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {

            if (!isSound)
            {
                GetComponent<AudioSource>().mute = true;
                GetComponent<SpriteRenderer>().sprite = soundOff;
                

            }
            else
            {
                GetComponent<AudioSource>().mute = false;
                GetComponent<SpriteRenderer>().sprite = soundOn;

            }

            isSound = !isSound;
        }
    }
}
