using UnityEngine;

/// <summary>
/// Starts at three lives and zero score; lives never drop below zero, isDead means exactly zero,
/// and score can go negative.
/// </summary>
public class CharacterStats {
	// Lives of the player
	private int lives;

	// Score of the player
	private int score;

	// Constructor
	public CharacterStats () {
		lives = 3;
		score = 0;
	}

	// returns score
	public int Score {
		get { return score; }
	}

	// returns lives
	public int Lives {
		get { return lives; }
	}

	// increment score
	public void updateScore (int x) {
		score += x;
	}

	// reduces lives
	public void decreaseLives () {
		if (lives > 0)
			lives --;
	}
	
	// increase lives
	public void increaseLives () {
		lives ++;
	}

	// check if the character is dead
	public bool isDead () {
		return (lives == 0);
	}
}
