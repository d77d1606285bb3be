using UnityEngine;

public class GameOver : MonoBehaviour {
	UILabel labelScore;
	UILabel labelCoin;

	// Use this for initialization
	void Start () {
		labelScore = GameObject.Find("Score - Label").GetComponent<UILabel>();
		labelCoin = GameObject.Find("Coin - Label").GetComponent<UILabel>();

		// Get score system.
		int finalScore = PlayerPrefs.GetInt("ScoreEnd");

		// Mode 0 is life mode, as stored by ReplaceScene, and an unset key also reads as 0. Any
		// other mode shows the bare score and no coins.
		if (PlayerPrefs.GetInt("GameMode") == (int)GameMode.MODE_LIFE) {
			labelScore.text = "Score: " + finalScore;
			labelCoin.text = "Coin: " + PlayerPrefs.GetInt("CoinEnd");
		} else {
			labelScore.text = "" + finalScore;
			labelCoin.text = "";
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
