/*
 * Touch helpers for the scripts' 2D buttons, and the click sound.
 */
using UnityEngine;

public class Utility
{
    /// <summary>True on the frame a touch goes down over the enabled collider c.</summary>
    public static bool isClicked_2D(Collider2D c)
    {
        return Input.GetMouseButtonDown(0) && isUnderTouch(c);
    }

    /// <summary>True on the frame a touch is released over the enabled collider c.</summary>
    public static bool isClickedUp_2D(Collider2D c)
    {
        return Input.GetMouseButtonUp(0) && isUnderTouch(c);
    }

    static bool isUnderTouch(Collider2D c)
    {
        return c != null && c.enabled && c.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
    }

    /// <summary>Plays the click sound while sound is on.</summary>
    public static void SoundPollInitCall()
    {
        if (AppController.isSound)
        {
            AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("click"), Vector3.zero);
        }
    }
}
