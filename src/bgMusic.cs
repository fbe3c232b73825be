/*
 * Works as a sound toggle. Awake shows the On sprite and plays this object's AudioSource when
 * AppController.isSound is true, and shows Off otherwise. Clicks are ignored while isDialogue or
 * EscapeScript.isRatus is set; otherwise each click flips isSound, the sprite and playback.
 */
using UnityEngine;

public class bgMusic : MonoBehaviour
{
	public Sprite On;
	public Sprite Off;

	void Awake(){
		if (AppController.isSound == true) {
			GetComponent<SpriteRenderer> ().sprite = On;

			GetComponent<AudioSource> ().Play ();
		} else {
			GetComponent<SpriteRenderer> ().sprite = Off;
		}
	}
	void Update(){
		if(AppController.isDialogue==false && EscapeScript.isRatus==false){
			if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
				Utility.SoundPollInitCall ();
				if (AppController.isSound == true) {
					GetComponent<SpriteRenderer> ().sprite = Off;
					AppController.isSound = false;
					GetComponent<AudioSource> ().Stop ();
				} else {
					GetComponent<SpriteRenderer> ().sprite = On;
					AppController.isSound = true;
					GetComponent<AudioSource> ().Play ();
				}
				Utility.SoundPollInitCall ();
			}
		}
	}
}
