/*
 * Draws a fixed quit-confirmation label with immediate-mode GUI at this object's screen position
 * whenever AppController.isDialogue is false.
 */
using UnityEngine;

public class _text : MonoBehaviour
{
	public GUISkin bubbleStyle;

	Vector2 rectPosition;

	public string text;
	public int fontSize = 25;
	public float xPosition = 20;
	public float ypositon = 5;
	public Color textColor = Color.white;

	void OnGUI()
	{
		if (!AppController.isDialogue) {
			// text is overwritten every frame, so a value set in the inspector never shows.
			text = "Are you sure \nYou want to \n    Quit";
			rectPosition = Camera.main.WorldToScreenPoint (this.gameObject.transform.position);

			bubbleStyle.customStyles [0].normal.textColor = textColor;
			bubbleStyle.customStyles [0].fontSize = Mathf.FloorToInt (AppController.getMWidth (fontSize));
			// GUI y counts from the top while WorldToScreenPoint's y counts from the bottom, hence
			// Screen.height minus y.
			GUI.Label (new Rect (rectPosition.x - AppController.getMWidth (xPosition), Screen.height - rectPosition.y - AppController.getMHeight(ypositon), 0, 0), text, bubbleStyle.customStyles [0]);
		}
	}
}
