/*
 * Keeps game progress across scenes in static fields: level, per-player CharacterStats and
 * level-based speeds. Each scene's referee finds the players at Start, creating stats only while
 * charactersStats is still null. A level ends when another script sets IsLevelOver or every player
 * is KO; changeLevel then scores the round and either stops when at most one player has lives left
 * or increments level and loads the next scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class RefereeBehaviour : MonoBehaviour {
	//Index the scenes
	private static int START_LEVEL = 0;

	private static int SCORE_LIFE = 500;
	private static int SCORE_MULTIPLIER = 100;

	private static float LEVEL_SPEED_MULTIPLIER = 1.25f;
	private static float CHARACTER_SPEED_MULTIPLIER = 1.05f;
	private static int numberOfCharacters = 2;

	private static int level = 1; //Current level acquired
	private static List<CharacterStats> charactersStats;
	private static List<CharacterBehaviour> characters;
	
	private static float levelSpeed; // Level speed
	private static float characterSpeed; // Character speed

	//Getters
	public static int Level {
		get{return level;}
	}

	public static float LevelSpeed {
		get{return levelSpeed;}
	}
	
	public static float CharacterSpeed {
		get{return characterSpeed;}
	}

	private static bool isLevelOver;
	private int count;   

	public static bool IsLevelOver {
		get{return isLevelOver;}
		set{isLevelOver = value;}
	}

	// Use this for initialization
	void Start () {
		loadCharacters();
		if (charactersStats == null) {
			createCharactersStats(numberOfCharacters);
			updateSpeed ();
		}
		Debug.Log ("LEVEL: " + Level);
	}

	// Game Loop
	void Update () {
		if (IsLevelOver || (characters != null && isAllDead())) {
			Debug.Log(characters.Count);
			// The flag is static, so it is cleared here or it would end the next scene's level at
			// once.
			isLevelOver = false;
			changeLevel();

		}
	}

	bool isAllDead() {
		int cnt = 0;
		foreach (CharacterBehaviour c in characters) {
			if (c.State == States.KO)
				cnt++;
		}
		return cnt == characters.Count;
	}
	
	// Create a number of stats equals to the number of parameter
	void createCharactersStats (int n) {
		numberOfCharacters = n; 
		charactersStats = new List<CharacterStats> ();
		for (int i=0; i<n; i++) {
			CharacterStats c = new CharacterStats ();
			charactersStats.Add (c);
		}
	}
	
	//Updates speed
	void updateSpeed () {
		// At level 1 this gives 1.25 and 1.05; spawnerBehaviour divides its spawn interval by
		// levelSpeed.
		levelSpeed = Level * LEVEL_SPEED_MULTIPLIER;
		characterSpeed = Level * CHARACTER_SPEED_MULTIPLIER;
	}
	
	//Updates score for every character
	void updateScore () {
		if (characters == null)
			return;
		for (int i=0; i<characters.Count; i++) {
			CharacterBehaviour currentCB = characters[i];
			CharacterStats currentCS = charactersStats[i];
			// Index i pairs characters with charactersStats. KO costs 500 points and a life; the
			// others gain level×100, 300 at level 3, plus 500 and a life in state LIFE.
			if (currentCB.State == States.KO) {
				currentCS.updateScore(-SCORE_LIFE);
				currentCS.decreaseLives();
			} else {
				currentCS.updateScore(Level*SCORE_MULTIPLIER);
				if (currentCB.State == States.LIFE) {
					currentCS.increaseLives();
					currentCS.updateScore(SCORE_LIFE);
				}
			}
		}
	}

	// Returns the scene number for the current level
	int getSceneNumber () {
		// Levels 5, 10, ... load scene 3; other even levels load 1 and odd ones 2, so level 2
		// gives 1 and level 3 gives 2.
		if ((Level % 5) == 0) {
			return 3; //Meteor
		} else {
			return ((Level % 2) == 0) ? 1 : 2; //Ufo, Plane
		}
	}

	bool checkGameOver () {
		int gameOverCounter = 0;
		foreach (CharacterStats cs in charactersStats) {
			if (cs.isDead()) {
				gameOverCounter++;
			}
		}
		// True when at most one player has lives left: with two players, one dead gives 1+1 >= 2.
		return gameOverCounter + 1 >= charactersStats.Count;
	}

	int getWinnerCharacter() {
		//Check if someone is alive, so he wins for default
		foreach (CharacterStats cs in charactersStats) {
			// Any player with lives left wins outright, the first in list order; scores only
			// decide when all are out.
			if (!cs.isDead()) {
				return charactersStats.IndexOf(cs);
			}
		}

		// Get the character index that has the highest score
		int bestCounter = 0;
		int highestScore = int.MinValue; 
		CharacterStats bestScore = null;
		foreach (CharacterStats cs in charactersStats) {
			int tmpScore = cs.Score;
			// Ties with the current best count as a draw: scores 400 and 400 give bestCounter 2
			// and -1; a later higher score resets it to 1.
			if (highestScore < tmpScore) {
				highestScore = tmpScore;
				bestScore = cs;
				bestCounter = 1;
			} else if (highestScore == tmpScore) { // Draw
				bestCounter ++;
			}
		}
		
		if (bestCounter > 1) {
			//Draw
			return -1;
		}

		return charactersStats.IndexOf(bestScore);
	}

	void loadCharacters () {
		characters = new List<CharacterBehaviour> ();
		for (int i = 0; i < numberOfCharacters; i++) {
			CharacterBehaviour c = (CharacterBehaviour)GameObject.Find ("Player"+(i+1)).GetComponent(typeof(CharacterBehaviour));  
			characters.Add (c);
			Debug.Log(c.Name);
		}
	}

	void hideDeadCharacters () {
		for (int i = 0; i < characters.Count; i++) {
			CharacterBehaviour currentCB = characters[i];
			CharacterStats currentCS = charactersStats[i];
			if (currentCS.isDead ()) {
				currentCB.die ();
			}
		}
	}
	void changeLevel () {
		updateScore ();
		//If at most one character is alive, game over
		if (checkGameOver()) {
			int w = getWinnerCharacter();
			//Debug event
			if (w == -1) {
				print ("DRAW");
			} else {
				print ("Win "+characters[w].Name);
			}
			enabled = false;
		} else {
			level ++;
			Application.LoadLevel(getSceneNumber());
		}
	}
	
	
	public static int getLivesOfCharacter(int n) {
		if (charactersStats != null) {
			Debug.Log (charactersStats [n].Lives);
			return charactersStats [n].Lives;
		} else {
			// Before stats exist this returns 3, the starting lives of a new CharacterStats.
			return 3;
		}
	}
}
