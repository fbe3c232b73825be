using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour {

	public enum PawnType { Green, Yellow, Red, Blue }                                                                                   // Name of all 4 pawns is provided

	private AudioSource audioSource;
	public bool hasKilledOpponent, isPathBlocker;                                                                                       // bool variables for handling turn after killing opponenet, and pathBlocking conditions
	public int blockedPathIndex;                                                                                                        // index for allocating blocked paths
	public GameObject FireWorks;                                                                                                        // particle system gameobject
	public PawnType PawnColor;                                                                                                          // own pawn's enum type
	public int pawnMovementShiftMovement;                                                                                               // index of Safe tiles for pawn to begin path movement shift
	public static PawnType CurrentTurn;                                                                                                 // static enum type which stores to which player's turn is it
	public int PawnNumber;                                                                                                              // Coin number or Index number of coin
	public int CurrentTilePosition;                                                                                                     // Current tile number the coin is in
	public int StartPosition;                                                                                                           // Starting Tile Index
	public int LastIndexBeforeFinalPath;                                                                                                // Index of last tile of common path
	public int HomeStartIndex;                                                                                                          // Home Starting Index
	public int FinalPosition;                                                                                                           // Last Tile Index
	public GameObject TileParent;                                                                                                       // Parent which Has individual tiles attached
	public Vector3 InitialPosition;                                                                                                     // own transform.localPosition
	public int TempCurrentTile;                                                                                                         // current tile number the pawn is in
	public bool CanMove;                                                                                                                // Bool which denotes if pawn can be moved
	public bool isOnFinalPath, TakeInput, TakeInput2;                                                                                   // Bool which denotes if pawn can be moved on final pathway &  input taken from dice or not
	private int finalPathDifference;                                                                                                    // Difference between last intex of common pathway and HomeStart Index
	public GameObject obj, BlueWins, RedWins, GreenWins, YellowWins, GameOverDialogue;                                                  // optimization & Game over dialogues
	public int totalIndexesCovered;                                                                                                     // Index counter which tells how many tiles the pawn has covered
	public GameObject[] SafePositions;                                                                                                  // gameobjects of tiles set to SafePositions;
	public GameObject otherPathBlocker;                                                                                                 // Referenced opponent's coin both blocking each other
	[HideInInspector]
	public int shiftPathDifference;                                                                                                     // if path is shifted then how much index to shift
	private bool isPathShifted;                                                                                                         // boolean variable to decide if path is shifted or not
	private float startTime;                                                                                                            // interpolation progress between two tiles
	private bool isClickable;
	public AudioClip coinMoveSound;                                                                                                     // variable to contain audio clip sounds for moving coins

	void  Start (){
		audioSource = GetComponent<AudioSource> ();
		if (AppController.isMusic) {																							// if game is set to play with music
			audioSource.mute = false;																							// set audiosource to mute false
		} else {
			audioSource.mute = true;																							// otherwise true
		}
		InitialPosition = transform.localPosition;																				// get own transform.localPosition
	}

	public void RemoveBlocker()
	{
		if (isPathBlocker) {																									// call this function to remote blocked path if any
			isPathBlocker = false;
			Debug.Log ("Clearing Path");
			otherPathBlocker.GetComponent<Coin> ().isPathBlocker = false;
			otherPathBlocker.GetComponent<Coin> ().otherPathBlocker = null;
			otherPathBlocker = null;
			GameObject.Find ("GameManager").GetComponent<GameManager> ().blockedIndexes [blockedPathIndex] = 0;
		}
	}

	public void DiceInput1()
	{
		if (TakeInput) {																										// helper function to allow pawn to move based on dice number
			if (AppController.DiceRandomNumber > 0) {
				GameObject.Find ("ViewController").GetComponent<ViewController> ().AnimationAndInputOff ();						// turn off dice animation and input
				RemoveBlocker ();																								// removing path blocker if any
				if (CurrentTilePosition > 0) {																					// if pawn is already placed
					Movement (AppController.DiceRandomNumber);																	// call movement function
					AppController.DiceRandomNumber = 0;
				} else {
					NewPawnSpawned ();																							// otherwise spawn a new pawn
				}
			}
		}
		transform.GetChild(0).gameObject.SetActive (false);
	}

	public void DiceInput2()
	{
		if (TakeInput2) {																										// helper function to allow pawn to move based on dice number
			if (AppController.DiceRandomNUmber2 > 0) {
				GameObject.Find ("ViewController").GetComponent<ViewController> ().AnimationAndInputOff ();						// turn off dice animation and input
				RemoveBlocker ();																								// removing path blocker if any
				if (CurrentTilePosition > 0) {																					// if pawn is already placed
					Movement (AppController.DiceRandomNUmber2);																	// call movement function
					AppController.DiceRandomNUmber2 = 0;
				} else {
					NewPawnSpawned ();																							// otherwise spawn a new pawn
				}
			}
		}
		transform.GetChild(0).gameObject.SetActive (false);
	}

	void Update()																												// update function
	{
		if (Utility.isClicked_2D (GetComponent<Collider2D> ()) && !AppController._isDialogue) {									// if the player has clicked the pawn and no dialogue is open
			if (CurrentTilePosition > 0) {																						// if pawn is placed in a tile or board
				if (TakeInput || TakeInput2) {																					// and if it is the players turn, allow to move
					GameObject.Find ("ViewController").GetComponent<ViewController> ().AnimationStoper ();						// call function to stop animation of dice background
					transform.GetChild(0).gameObject.SetActive (true);															// set first child to active which will aloow to get input from dice1
				}
			} else if (TakeInput && AppController.DiceRandomNumber > 0) {														// if player clicks pawn which is not placed in tile and the first dice has a value
				GameObject.Find ("ViewController").GetComponent<ViewController> ().AnimationAndInputOff ();				// turn off dice animation and input
				if (isPathBlocker) {																							// remove paht blocker if any
					isPathBlocker = false;
					GameObject.Find ("GameManager").GetComponent<GameManager> ().blockedIndexes [blockedPathIndex] = 0;
				}
				if (CurrentTilePosition > 0) {																					// if pawn is already placed
					Movement (AppController.DiceRandomNumber);																	// call movement function
				} else {
					NewPawnSpawned ();																							// otherwise spawn a new pawn
				}
			} else if (TakeInput2 && AppController.DiceRandomNUmber2 > 0) {
				GameObject.Find ("ViewController").GetComponent<ViewController> ().AnimationAndInputOff ();		 			// turn off dice animation and input
				if (isPathBlocker) {																							// remove paht blocker if any
					isPathBlocker = false;
					GameObject.Find ("GameManager").GetComponent<GameManager> ().blockedIndexes [blockedPathIndex] = 0;
				}
				if (CurrentTilePosition > 0) {																					// if pawn is already placed
					Movement (AppController.DiceRandomNUmber2);																	// call movement function
				} else {
					NewPawnSpawned ();																							// otherwise spawn a new pawn
				}
			}
		}

		if (CanMove && !AppController._isDialogue) {																			// if pawn can move
			if (TempCurrentTile <= CurrentTilePosition) {																		// if current tile of the pawn is less than destination tile
				if (startTime < 1) {																							// interpolate the pawn movement from current tile to destination tile by less than 1 second
					transform.position = new Vector3 (Mathf.Lerp (transform.localPosition.x, obj.transform.localPosition.x, startTime),
						Mathf.Lerp (transform.localPosition.y, obj.transform.localPosition.y, startTime),
						transform.localPosition.z);																				// gradualy lerping/interpolating position of the coin/pawn
					startTime += 0.12f;																							// gradual incrementing the time for better timining (speed) between the animation

				} else {
					audioSource.PlayOneShot (coinMoveSound);																	// play coin moving sound 
					totalIndexesCovered++;																						// increase total amount of steps the pawn has covered
					transform.position = obj.transform.localPosition;															// directly set the position to the last interpolated position
					GetTile ();																									// getting the next tile to be covered
					startTime = 0;	
				}
				
			} else {																											// stop allow the pawn to move if pawn has reached its destination tile
				CanMove = false;																								// stop moving the pawn
				GetTileNumber ();																								// calling function to get the current tile from its newer index

				GameObject.Find ("ViewController").GetComponent<ViewController> ().CheckPawnsAtSamePos (this.gameObject);		// calculate the shifting position of pawns if pawns are same

				TempCurrentTile = CurrentTilePosition;																			// reset the temporary current position to actual current position
				if (finalPathDifference <= 0 && !isPathShifted) {																// if  pawn is moving to final path tiles of its own
					ReachedHome ();																								// notifie game manager that pawn has reached home
					GameObject.Find ("GameManager").GetComponent<GameManager> ().AfterMovementTurnCheck (this.gameObject);			// calling function to decide wether to switch the turn or kill any coins in its way or make path blocker
				}

				if (finalPathDifference > 0) {																					// if path difference is positive it signifies pawn has crosses the preffered final tile index
					Debug.Log ("I am here");
					CurrentTilePosition = HomeStartIndex + finalPathDifference-1;												// set current tile from the difference calculated
					TempCurrentTile = HomeStartIndex - 1;
					finalPathDifference = 0;
					GetTile ();																									// calling function to get the current tile from its newer index
					CanMove = true;
				}

				if (isPathShifted) {																							// path is shifted set to true;
					isPathShifted = false;
					TempCurrentTile = 0;
					CurrentTilePosition = shiftPathDifference;
					GetTile ();																									// calling function to get the current tile from its newer index
					CanMove = true;
				}
			}
		}
	}

	void GetTileNumber()																										// this function will check the current tile to which the pawn has moved to
	{
		for (int i = 0; i < TileParent.transform.childCount; i++) {																// loop through all the tiles of the parent tiles
			if (TileParent.transform.GetChild (i).gameObject.GetComponent<TilesUniqueId> ().MyTileId == TempCurrentTile) {			// if the tile number is same as our Pawn current index to which it has moved
				obj = TileParent.transform.GetChild (i).gameObject;															// save that position/transform into the object
				break;																										// break the loop
			}
		}
	}

	void GetTile()																												// Almost same as above, it checks the next tile to which the pawn has to move
	{
		TempCurrentTile++;
		if (TempCurrentTile > FinalPosition) {	
			Debug.Log ("Problem FOund");
			TempCurrentTile = FinalPosition + 1;
			CurrentTilePosition = FinalPosition;
		}

		for (int i = 0; i < TileParent.transform.childCount; i++) {
			if (TileParent.transform.GetChild (i).gameObject.GetComponent<TilesUniqueId> ().MyTileId == TempCurrentTile) {
				obj = TileParent.transform.GetChild (i).gameObject;
				break;
			}
		}
	}

	public void Movement(int tilesToMove)																							// function gets called by outside opponent script to handle movement and killing of the pawns
	{
		if (CurrentTilePosition <= LastIndexBeforeFinalPath || isOnFinalPath) {														// if current position of the pawn is less than the index of all the final tiles aka Home		
			if ((CurrentTilePosition + tilesToMove) <= FinalPosition) {																// check if current position + the distance to move doesn't lead to a position above Final tile
				CurrentTilePosition += tilesToMove;																					// set current position with distance crossing the rules of final path index
				if (CurrentTilePosition <= LastIndexBeforeFinalPath || isOnFinalPath) {												// move the coin if it is on the common path or final path
					GetTile ();																										// get the tile destination location
					CanMove = true;																									// can move is true
				} else	
				{
					isOnFinalPath = true;																							// set final path to true
					finalPathDifference = CurrentTilePosition - LastIndexBeforeFinalPath;											// calculate the difference between last inex of common path & set current position
					CurrentTilePosition	= CurrentTilePosition - finalPathDifference;												// set the new current tile as intended
					CanMove = true;																									// can move is true
					GetTile();
				}
			}
		} else if ((CurrentTilePosition + tilesToMove) <= FinalPosition) {															// if above if condition doesn't meet

			CurrentTilePosition += tilesToMove;																						// move the pawn current tile position with the index to hit by opponent
			if(CurrentTilePosition <= pawnMovementShiftMovement){																	// cross check it doesn't  cross he safe tile for moving path shift
				GetTile ();																											// move normally 
				CanMove = true;
			}else if(CurrentTilePosition > pawnMovementShiftMovement) {																// if it does
				shiftPathDifference = CurrentTilePosition-pawnMovementShiftMovement;												// calculate the shift difference
				CurrentTilePosition = CurrentTilePosition - shiftPathDifference;													// set the new position

				isPathShifted = true;																								// set shifpath to true
				GetTile();																											// calculate the index and get the next coin movemnt destination
				CanMove = true;																										// can move true
			}
		} else {																													// if current tile position + movement crosses the restriction of final index


			isOnFinalPath = true;																									// set final path to true
			finalPathDifference = CurrentTilePosition - LastIndexBeforeFinalPath;													// calculate the difference between last inex of common path & set current position
			CurrentTilePosition	= CurrentTilePosition - finalPathDifference;														// set the new current tile as intended
			CanMove = true;																											// can move is true
			GetTile();

		}
	}

	public void ReachedHome()																										// function to handle if the pawn has reached home
	{
		CalculatePercentage ();
		int isHomeCounter = 0;																										// take a counter
		if (CurrentTilePosition == FinalPosition) {																					// if current pawn position is the same as the final position
			Debug.Log ("Reached Home");

			FireWorks.SetActive (true);																								// play fireworks
			Invoke ("ResetFireWork", 1.5f);

			AppController.isReachedHome = true;
			if (PawnColor==PawnType.Red){																							// check for pawn color
				GameObject[] list = GameObject.Find ("ViewController").GetComponent<ViewController> ().RedCoins;					// get references for the red coins array
				for (int i = 0; i < AppController.NumOfCoins; i++) {																// iterate through the current coins of the player
					if (list [i].GetComponent<Coin> ().CurrentTilePosition == FinalPosition) {										// check if any pawn in the player array has reached the home location
						isHomeCounter++;																							// if yes then increase the home counter
					}
				}
			
				if (isHomeCounter >= AppController.NumOfCoins) {																// if all pawns of the player have reached the home tile
					AppController.isRedCleared = true;																			// set the is cleared to true
					AppController.playersLeft++;																					// increase the remaining player counter
					Debug.Log (AppController.numberOfPlayers);
					Debug.Log (AppController.playersLeft);
					if (AppController.numberOfPlayers - AppController.playersLeft > 1) {											// check if current number of playersleft is greater than 1
						int neededAlive = 0;																					// take a temporary counter
						if (!AppController.isYellowCleared && UserSelection.YellowPlayerState == UserSelection.PlayerState.User) {			// check if current playerr has cleared its pawns
							neededAlive++;																						// increase the neceesary alive player counter
						}
						if (!AppController.isGreenCleared && UserSelection.GreenPlayerState == UserSelection.PlayerState.User) {			// check if current playerr has cleared its pawns
							neededAlive++;																						// increase the neceesary alive player counter
							
						}
						if (!AppController.isBlueCleared && UserSelection.BluePlayerState == UserSelection.PlayerState.User) {		// check if current playerr has cleared its pawns
							neededAlive++;																						// increase the neceesary alive player counter
							
						}
						if (neededAlive <= 0) {																					// if no necessary player is still alive
							GameOverDialogue.SetActive (true);																	// game over dialogue set to active
							AppController.IsGameOver = true;																	// mark game over to true
						} else {																								// if neccesary alive players > 0
							RedWins.SetActive (true);																			// set player red to win dialogue
						}
					} else {																									// if above condition dsnt meet
						GameOverDialogue.SetActive (true);																		// set game over dialogue active to true
						AppController.IsGameOver = true;																		// set reference bools to true
					}
				} else {
					Camera.main.SendMessage ("DB");																				// otherwise send the DB message to the main camera
				}
			} else if (PawnColor == PawnType.Yellow) {																			// same as above for yellow player pawn
				GameObject[] list = GameObject.Find ("ViewController").GetComponent<ViewController> ().YellowCoins;
				for (int i = 0; i < AppController.NumOfCoins; i++) {
					if (list [i].GetComponent<Coin> ().CurrentTilePosition == FinalPosition) {
						isHomeCounter++;
					}
				}

				if (isHomeCounter >= AppController.NumOfCoins) {
					AppController.isYellowCleared = true;
					AppController.playersLeft++;
					Debug.Log (AppController.numberOfPlayers);
					Debug.Log (AppController.playersLeft);

					if (AppController.numberOfPlayers - AppController.playersLeft > 1) {
						int neededAlive = 0;
						if (!AppController.isRedCleared && UserSelection.RedPlayerState == UserSelection.PlayerState.User) {
							neededAlive++;

						}
						if (!AppController.isGreenCleared && UserSelection.GreenPlayerState == UserSelection.PlayerState.User) {
							neededAlive++;

						}
						if (!AppController.isBlueCleared && UserSelection.BluePlayerState == UserSelection.PlayerState.User) {
							neededAlive++;

						}
						if (neededAlive <= 0) {
							GameOverDialogue.SetActive (true);
							AppController.IsGameOver = true;
						} else {
							YellowWins.SetActive (true);
						}
					} else {
						GameOverDialogue.SetActive (true);
						AppController.IsGameOver = true;
					}
				} else {
					Camera.main.SendMessage ("DB");
				}
			} else if (PawnColor==PawnType.Green){																				// same as above for green player pawn
				GameObject[] list = GameObject.Find ("ViewController").GetComponent<ViewController> ().GreenCoins;
				for (int i = 0; i < AppController.NumOfCoins; i++) {
					if (list [i].GetComponent<Coin> ().CurrentTilePosition == FinalPosition) {
						isHomeCounter++;
					}
				}

				if (isHomeCounter >= AppController.NumOfCoins) {
					AppController.isGreenCleared = true;
					AppController.playersLeft++;
					Debug.Log (AppController.numberOfPlayers);
					Debug.Log (AppController.playersLeft);
					if (AppController.numberOfPlayers - AppController.playersLeft > 1) {
						int neededAlive = 0;
						if (!AppController.isYellowCleared && UserSelection.YellowPlayerState == UserSelection.PlayerState.User) {
							neededAlive++;

						}
						if (!AppController.isRedCleared && UserSelection.RedPlayerState == UserSelection.PlayerState.User) {
							neededAlive++;

						}
						if (!AppController.isBlueCleared && UserSelection.BluePlayerState == UserSelection.PlayerState.User) {
							neededAlive++;

						}
						if (neededAlive <= 0) {
							GameOverDialogue.SetActive (true);
							AppController.IsGameOver = true;
						} else {
							GreenWins.SetActive (true);
						}
					} else {
						GameOverDialogue.SetActive (true);
						AppController.IsGameOver = true;
					}
				} else {
					Camera.main.SendMessage ("DB");
				}
			} else if (PawnColor==PawnType.Blue){																				// same as above for blue player pawn
				GameObject[] list = GameObject.Find ("ViewController").GetComponent<ViewController> ().BlueCoins;
				for (int i = 0; i < AppController.NumOfCoins; i++) {
					if (list [i].GetComponent<Coin> ().CurrentTilePosition == FinalPosition) {
						isHomeCounter++;
					}
				}
				if (isHomeCounter >= AppController.NumOfCoins) {
					AppController.isBlueCleared = true;
					AppController.playersLeft++;
					Debug.Log (AppController.numberOfPlayers);
					Debug.Log (AppController.playersLeft);
					if (AppController.numberOfPlayers - AppController.playersLeft > 1) {
						int neededAlive = 0;
						if (!AppController.isYellowCleared && UserSelection.YellowPlayerState == UserSelection.PlayerState.User) {
							neededAlive++;

						}
						if (!AppController.isGreenCleared && UserSelection.GreenPlayerState == UserSelection.PlayerState.User) {
							neededAlive++;

						}
						if (!AppController.isRedCleared && UserSelection.RedPlayerState == UserSelection.PlayerState.User) {
							neededAlive++;

						}
						if (neededAlive <= 0) {
							GameOverDialogue.SetActive (true);
							AppController.IsGameOver = true;
						} else {
							BlueWins.SetActive (true);
						}
					} else {
						GameOverDialogue.SetActive (true);
						AppController.IsGameOver = true;
					}
				} else {
					Camera.main.SendMessage ("DB");
				}
			}

			gameObject.GetComponent<Collider2D> ().enabled = false;															// set collider component to false so it does not gets interactible anymore in case this is the last pawn of that player
		}
	}



	public void NewPawnSpawned()																								// function for handling spawning of new pawn
	{

		if (AppController.DiceRandomNumber == 5) { 																				// if dice roll is 5 for first dice
			CalculatePercentage();
			TempCurrentTile = StartPosition;																					// set the coin destination to starting home index
			CurrentTilePosition = StartPosition;

			for (int i = 0; i < TileParent.transform.childCount; i++) {															// look through path tiles do get the venue/position of the starting tile location
				if (TileParent.transform.GetChild (i).gameObject.GetComponent<TilesUniqueId> ().MyTileId == StartPosition) {	
					transform.localPosition = TileParent.transform.GetChild (i).gameObject.transform.localPosition;				// directly set its position to the destination tile position to spawn and not to lerp/animate the coins spawning
				}
			}

			GetTileNumber ();																									// get the tile number
			GameObject.Find ("ViewController").GetComponent<ViewController> ().CheckPawnsAtSamePos (this.gameObject);			// call the function to set the pawns on the center or side of tiles if there are blockers or pawns of both player
			AppController.DiceRandomNumber = 0;
			GameObject.Find ("GameManager").GetComponent<GameManager> ().AfterMovementTurnCheck (this.gameObject);				// call the turn setter function from game manager

		} else if (AppController.DiceRandomNUmber2 == 5) { 																		// if dice roll is 5 for second dice same as above
			CalculatePercentage();
			TempCurrentTile = StartPosition;
			CurrentTilePosition = StartPosition;

			for (int i = 0; i < TileParent.transform.childCount; i++) {
				if (TileParent.transform.GetChild (i).gameObject.GetComponent<TilesUniqueId> ().MyTileId == StartPosition) {
					transform.localPosition = TileParent.transform.GetChild (i).gameObject.transform.localPosition;
				}
			}

			GetTileNumber ();
			AppController.DiceRandomNUmber2 = 0;
			GameObject.Find ("ViewController").GetComponent<ViewController> ().CheckPawnsAtSamePos (this.gameObject);
			GameObject.Find ("GameManager").GetComponent<GameManager> ().AfterMovementTurnCheck (this.gameObject);

		} else if (AppController.DiceRandomNumber + AppController.DiceRandomNUmber2 == 5) {										// if the sum of both dice is 5, both dice are used to spawn the pawn
			CalculatePercentage();
			AppController.DiceRandomNUmber2 = 0;
			AppController.DiceRandomNumber = 0;
			TempCurrentTile = StartPosition;
			CurrentTilePosition = StartPosition;


			for (int i = 0; i < TileParent.transform.childCount; i++) {
				if (TileParent.transform.GetChild (i).gameObject.GetComponent<TilesUniqueId> ().MyTileId == StartPosition) {
					transform.localPosition = TileParent.transform.GetChild (i).gameObject.transform.localPosition;
				}
			}	
			GetTileNumber ();
			GameObject.Find ("ViewController").GetComponent<ViewController> ().CheckPawnsAtSamePos (this.gameObject);
			GameObject.Find ("GameManager").GetComponent<GameManager> ().AfterMovementTurnCheck (this.gameObject);
		}
	}
	public void SelfBlink()																										// function to enable component for animation to appear on the pawns
	{
		gameObject.GetComponent<Animator> ().enabled = true;
	}

	public void ResetToHome()																									// function to reset the pawn to its cage/home when oppondent kills the coin
	{
		if (AppController.isMusic) {
			GetComponent<AudioSource> ().Play ();
		}
		FireWorks.SetActive (true);																								// playe the firework particle effect 
		Invoke ("ResetFireWork", 1.5f);																							// invoke to stop the firework particle

		totalIndexesCovered = 0;																								// reset all the temporary variables and positional variables,
		CurrentTilePosition = -1;																								// and set the initial position to home aka cage
		transform.localPosition = InitialPosition;
		AppController.isCoinKilled = true;
		CalculatePercentage ();
	}

	void ResetFireWork()																										// function to reset the particle system
	{
		FireWorks.SetActive (false);
	}


	public void CoinClick()
	{
		SelfBlink ();																											// making the player itself glow when it is its turn
	}

	public void AfterKillingOpponent()
	{
		hasKilledOpponent = true;																								// set the bool for Check from other scripts who has killed opponent and increument turn by 1 instead of 2 normal increment
	}


	void CalculatePercentage()
	{

	}
}
