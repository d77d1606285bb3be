using UnityEngine;

public class setScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
		setScoreEnd ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void setScoreEnd(){
		GameObject Score = GameObject.Find ("Score - Label");

		// Mode 0 adds a "Score: " prefix; other modes show the bare number.
		if (PlayerPrefs.GetInt ("GameMode") == (int)GameMode.MODE_LIFE) {
			Score.GetComponent<UILabel>().text = "Score: " + PlayerPrefs.GetInt("ScoreEnd");
		} else {
			Score.GetComponent<UILabel>().text = "" + PlayerPrefs.GetInt("ScoreEnd");
		}
	}
}
