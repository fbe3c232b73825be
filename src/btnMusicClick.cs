/*
 * Works as a music toggle whose sprite mirrors AppController.isMusic, and Awake stops this
 * object's AudioSource when music is off. Clicks are ignored while _isDialogue or
 * EscapeScript.isRatus is set; otherwise each click flips the flag, and turning music on also
 * plays the source.
 */
using UnityEngine;

public class btnMusicClick : MonoBehaviour
{
	public Sprite On;
	public Sprite Off;

	void Awake(){
		if (AppController.isMusic == true) {
			GetComponent<SpriteRenderer> ().sprite = On;
		} else {
			GetComponent<SpriteRenderer> ().sprite = Off;
			GetComponent<AudioSource> ().Stop ();
		}
	}

	void Update(){
		if(AppController._isDialogue==false && EscapeScript.isRatus==false){
			if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
				if (AppController.isMusic == true) {
					GetComponent<SpriteRenderer> ().sprite = Off;
					AppController.isMusic = false;
				} else {
					GetComponent<SpriteRenderer> ().sprite = On;
					GetComponent<AudioSource> ().Play ();
					AppController.isMusic = true;
				}
			}
		}
	}
}
