using UnityEngine;

public class GameEndModeTime : MonoBehaviour {
	UILabel labelScore;
	UILabel labelCoin;

	// Use this for initialization
	void Start () {
		// Get score system.
		int finalScore = PlayerPrefs.GetInt("ScoreEnd");
		// Shows the bare score with no prefix; an unset key shows 0.
		GameObject.Find("Score - Label").GetComponent<UILabel>().text = ""+finalScore;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
