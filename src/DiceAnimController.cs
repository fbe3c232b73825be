using UnityEngine;

public class DiceAnimController : MonoBehaviour {


	public Animator DiceGlowAnimator;																// Animator which deonts the glow effect when its your turn
	public Sprite[] diceImg;																		// Images of all the faces of the dice
	private int i, k;																				// temporary counter number variables to denote which side has faced up
	public bool hasClicked;


	void Awake()
	{
		if (!AppController.isMusic) {																// If the user has set the music turned off
			GetComponent<AudioSource> ().mute = true;												// mute the audio source
		} else {
			GetComponent<AudioSource> ().mute = false;												// turn audio bool to unmute
		}
	}

	void OnEnable()																					// Function to Enable A glow animation and assign the RoleDoneNumber calculated from previous dice
	{
		DiceGlowAnimator.enabled = true;
		GetComponent<SpriteRenderer> ().sprite = diceImg [i];
	}

	void OnDisable()																				// function to disable the animation and set intitial values to default
	{
		if (DiceGlowAnimator != null) {
			DiceGlowAnimator.enabled = false;
		}
		hasClicked = false;
	}

	public void HandleChilds()																		// Function to hide the dice faces and show the rolling sprites
	{
		transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;
		transform.GetChild (1).GetComponent<SpriteRenderer> ().enabled = false;
		transform.GetChild (2).GetComponent<SpriteRenderer> ().enabled =  true;
		transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = true;
	}

	void Update()																					// Update Function
	{

		if (AppController.isDiceReadyToRoll) {														// Boolean to check if the current player is ready to roll dice, then enable the glow
			DiceGlowAnimator.enabled = true;
		}

		if (hasClicked) {
			transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = diceImg[i];	// set image of child 1 sprite to i'th side
			transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = diceImg[k];	// set image of child 2 sprite to k'th side
		}

		if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && AppController.isDiceReadyToRoll && !AppController._isDialogue) {	// if the dice is clicked while it is ready to roll and no dialogue is open
			if (!AppController.sameDiceNumbers) {													// keep the glow if both dice showed the same number
				DiceGlowAnimator.enabled = false;
			}
			transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = false;					// hide the dice faces
			transform.GetChild (1).GetComponent<SpriteRenderer> ().enabled = false;
			transform.GetChild (2).GetComponent<SpriteRenderer> ().enabled = true;					// show the rolling sprites
			transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = true;
			AppController.isDiceReadyToRoll = false;
			hasClicked = false;
			gameObject.GetComponent<Animator> ().SetTrigger ("new");								// start the roll animation
		}
	}

	void LayerDown()																				// function to clear the dice sprite
	{
		gameObject.GetComponent<SpriteRenderer> ().sprite = null;
	}

	public void RollDiceRed()																		// function called for red player roles first
	{
		GetComponent<AudioSource>().Play();
		k = Random.Range (0, diceImg.Length);														// second dice roles first

		i = Random.Range (0, diceImg.Length);														// first dice roles second
		AppController.DiceRandomNumber = i + 1;														// set numbers to +1 to provide array length appropriate numbers
		AppController.DiceRandomNUmber2 = k + 1;


		transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;						// setting the two child sprite enabled to true
		transform.GetChild (1).GetComponent<SpriteRenderer> ().enabled = true;

		transform.GetChild (2).GetComponent<SpriteRenderer> ().enabled = false;						// setting the 2 child sprite enabled to false
		transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = false;

		transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = diceImg [i];		// setting the child1 and child number values for image
		transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = diceImg [k];

		hasClicked = true;																			// setting the bool true
		AppController.numSaved = diceImg [i];														// set the current number to number saved of image for any references

		Invoke ("CallManager", 0.5f);																// invoke to call manager to do turn changes and other functions
	}

	public void RollDiceBlue()																		// Same as above, for player 2
	{
		GetComponent<AudioSource>().Play();
		i = Random.Range (0, diceImg.Length);														// first dice roles first
		k = Random.Range (0, diceImg.Length);														// second dice roles second
		AppController.DiceRandomNumber = i + 1;
		AppController.DiceRandomNUmber2 = k + 1;

		transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;
		transform.GetChild (1).GetComponent<SpriteRenderer> ().enabled = true;

		transform.GetChild (2).GetComponent<SpriteRenderer> ().enabled = false;
		transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = false;

		transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = diceImg [i];
		transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = diceImg [k];

		hasClicked = true;
		AppController.numSaved = diceImg [i];
		Invoke ("CallManager", 0.5f);
	}

	public void RollDiceYellow()																	// Same as above, for player 3
	{
		GetComponent<AudioSource>().Play();
		i = Random.Range (0, diceImg.Length);
		k = Random.Range (0, diceImg.Length);

		AppController.DiceRandomNumber = i + 1;
		AppController.DiceRandomNUmber2 = k + 1;

		transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;
		transform.GetChild (1).GetComponent<SpriteRenderer> ().enabled = true;

		transform.GetChild (2).GetComponent<SpriteRenderer> ().enabled = false;
		transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = false;

		transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = diceImg [i];
		transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = diceImg [k];

		hasClicked = true;
		AppController.numSaved = diceImg [i];
		Invoke ("CallManager", 0.5f);

	}

	public void RollDiceGreen()																		// Same as above, for player 4
	{
		GetComponent<AudioSource>().Play();
		i = Random.Range (0, diceImg.Length);
		k = Random.Range (0, diceImg.Length);

		AppController.DiceRandomNumber = i + 1;
		AppController.DiceRandomNUmber2 = k + 1;

		transform.GetChild (0).GetComponent<SpriteRenderer> ().enabled = true;
		transform.GetChild (1).GetComponent<SpriteRenderer> ().enabled = true;

		transform.GetChild (2).GetComponent<SpriteRenderer> ().enabled = false;
		transform.GetChild (3).GetComponent<SpriteRenderer> ().enabled = false;

		transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite = diceImg [i];
		transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().sprite = diceImg [k];

		hasClicked = true;
		AppController.numSaved = diceImg [i];
		Invoke ("CallManager", 0.5f);

	}

	public void DiceInputClickEvent()																// function to be called from dice glow component to set bool isDiceReadyToRoll to true
	{
		AppController.isDiceReadyToRoll = true;															// set bool true
	}

	void CallManager()																				// function to call the game manager to notifi that dice has changed the state, and handle all the other turn changes from prefered game logic
	{
		GameObject.Find ("GameManager").SendMessage ("TurnFlowDiceRolled", (i + 1));

	}

}
