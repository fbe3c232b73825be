/*
 * Opens a fixed social page address through Application.OpenURL when the object is clicked and no
 * dialogue is flagged; Clicked can also be called directly.
 */
using UnityEngine;

public class FaceBookLink : MonoBehaviour
{
    void Update()
    {
        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && AppController._isDialogue == false)
        {
            Clicked();
        }
    }
    public void Clicked()
    {
        Application.OpenURL("https://www.facebook.com/LansaRia/");
    }
}
