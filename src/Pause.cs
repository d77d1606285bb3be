/*
 * Handles one of three button roles chosen by m_action: pausing gameplay, resuming it, or
 * returning to the title scene.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	public string m_action = "Home";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		if (		m_action == "Pause") {

			AdBanner.createAd();

			GameObject.Find ("Pause - Button").collider.enabled = false;
			GameObject.Find ("Shoot").collider.enabled = false;
			GameObject.Find ("Reload").collider.enabled = false;

			GameObject.Find ("Main Camera").GetComponent<CameraController>().stageGame = (int)CameraController.StageGame.isPause;

			// Time.timeScale is global, so this freezes time-driven motion until Resume or Home
			// sets it back to 1.
			Time.timeScale = 0;
		}else if (	m_action == "Home") {
			AdBanner.closeAd();
			// Reset before loading, since the zero scale would otherwise carry into the title
			// scene.
			Time.timeScale = 1;
			Application.LoadLevel("TitleScene");

		}else if (m_action == "Resume"){
			AdBanner.closeAd();

			GameObject.Find ("Pause - Button").collider.enabled = true;
			GameObject.Find ("Shoot").collider.enabled = true;
			GameObject.Find ("Reload").collider.enabled = true;
			
			GameObject.Find ("Main Camera").GetComponent<CameraController>().stageGame = (int)CameraController.StageGame.isPlay;

			Time.timeScale = 1;
		}
	}
}
