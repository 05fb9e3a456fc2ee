using UnityEngine;

public class startingscript : MonoBehaviour {
	public GameObject levelcomplete;
	public GameObject gameover;
	bool finished;

	// The player's car reached the finish: shows the panel and unlocks the level after the one played.
	public void _gameComplete(){
		if (finished)
			return;
		finished = true;
		levelcomplete.SetActive(true);
		string[] played = PlayerPrefs.GetString("PlayLevel").Split('.');
		if (played.Length == 2)
			PlayerPrefs.SetInt("Level" + played[0] + ":" + (int.Parse(played[1]) + 1), 1);
	}

	// An enemy car reached the finish first.
	public void _gameOver(){
		if (finished)
			return;
		finished = true;
		gameover.SetActive(true);
	}
}
