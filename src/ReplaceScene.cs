/*
 * Loads the scene that matches the gotoScene string on click, closing the ad banner first for
 * every choice except Ranking; an unmatched value does nothing.
 */
using UnityEngine;

public class ReplaceScene : MonoBehaviour {
	public string gotoScene = "PlayGame";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){

		if (gotoScene == "PlayGame"){
			AdBanner.closeAd();
			// "PlayGame" leads to mode selection, not straight into play.
			Application.LoadLevel("ModeScene");
			
		}else if (gotoScene == "Ranking"){
			Application.LoadLevel("RankingScene");
		
		}else if (gotoScene == "Help"){
			AdBanner.closeAd();
			Application.LoadLevel("HelpScene");
		
		}else if (gotoScene  == "Back"){
			AdBanner.closeAd();
			Application.LoadLevel("TitleScene");
		
		} else if (gotoScene == "LifeMode") {
			AdBanner.closeAd();
			// Stored so the score and game-over screens can later pick their layout by mode.
			PlayerPrefs.SetInt("GameMode", (int)GameMode.MODE_LIFE);
			Application.LoadLevel("PlayGameScene");

		} else if (gotoScene == "TimeMode") {
			PlayerPrefs.SetInt("GameMode", (int)GameMode.MODE_TIME);
			AdBanner.closeAd();
			Application.LoadLevel("PlayGameScene");

		} else if (gotoScene == "Saveme") {
			AdBanner.closeAd();
			Application.LoadLevel ("SavemeScene");

		} else if (gotoScene == "Quit"){
			AdBanner.closeAd();
			Application.Quit();
		}
	}
}
