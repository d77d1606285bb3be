/*
 * Drives the shooting view. Each frame it moves an on-screen crosshair by the moveScript stick
 * input, keeps it inside the scaled play area, and casts a ray from the camera through it to
 * record the object hit. It then turns the gun model toward the hit point. Start reads the game
 * mode from PlayerPrefs, sizes the crosshair and the play area, sets the HUD labels and destroys
 * the menu music object. In the timed mode a countdown from 60 ticks once per second and, at zero,
 * saves the score, adds it to the ranking and loads the win scene. While stageGame holds the pause
 * value, Update does nothing, and ObjSkeet reads the same field to freeze its skeets.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public float speedRot = 1000;	//s‚­‚Ç‚ê‚®‚ç‚¢‚ÌˆÊ’u‚É‰ñ“]‚³‚¹‚é‚©

	// 2 - 3 4 6 9
	public int speed = 2;
	public int stageGame = 0; // 0 or 1

	private const int TIME_ATTACK = 60;
	private RaycastHit hit; // ìŽè‚Æ‚Ìù“Š‹y‚ÑÕ“Ë”»’è‚ðŽæ“¾
	private GameObject gun;
	public Texture2D textureViewGun;
	public Vector3 touchMovePos;
	public Vector3 viewGunPos;
	public int score, coin;
	private bool hitOk;
	public GameObject hitObject;
	public int typeGame;
	private GameObject menumusic;
	private float nextTime;		// for attack
	public int timeAttack;
	public int modeGame;		// 1: attackmode
	private Rect scr; // screen
	private Rect targetSrc;

	public enum StageGame {
		isPlay,
		isPause
	};

	// Use this for initialization
	void Start () {
		AdBanner.closeAd ();
		modeGame = PlayerPrefs.GetInt ("GameMode");
		stageGame = (int)StageGame.isPlay;
		gun = GameObject.Find ("CartoonSMGprefab");
		score = 0;
		coin = 0;
		typeGame = (int)TypeGame.NORMAL;

		// The crosshair starts at the screen centre, in screen coordinates whose y axis points up.
		touchMovePos = new Vector3((Screen.width/ 2), (Screen.height/ 2), 0);

		// scr is the 480x320 design area scaled by scaleA and centred on the screen. For example,
		// at 1280x720 scaleA is 2.25, so the area is 1080x720 with x starting at 100.
		float centerSrcX = (Screen.width - Common.scaleA * Common.SCREEN_WIDTH) / 2;
		float centerSrcY = (Screen.height- Common.scaleA * Common.SCREEN_HEIGHT) / 2;
		scr = new Rect(centerSrcX, centerSrcY, Common.scaleA * Common.SCREEN_WIDTH, Common.scaleA * Common.SCREEN_HEIGHT);
		targetSrc = new Rect(0, 0, Common.scaleA * textureViewGun.width / 2, Common.scaleA * textureViewGun.height / 2);

		stopBgmMenu ();

		// attackmode
		if (modeGame == (int)GameMode.MODE_TIME) {
			timeAttack = TIME_ATTACK;	//60s
			GameObject.Find("Time - Label").GetComponent<UILabel>().text = "" +  timeAttack;	
			GameObject.Find("Label-Coin").GetComponent<UILabel>().text = "";	
			GameObject.Find("Sprite (coin)").GetComponent<UISprite>().enabled = false;	
		}
		else {
			GameObject.Find("Time - Label").GetComponent<UILabel>().text = "";		// survive mode
		}
	}

	public void runAnimationCamera() {
		animation.Play ("cameraAnimation");
	}
	
	// Update is called once per frame
	void Update () {
		// check if game is pause
		if (stageGame == (int)StageGame.isPause) {
			return;
		}

		// timecount down
		if (modeGame == (int)GameMode.MODE_TIME) {
			if(timeAttack <= 0) {
				PlayerPrefs.SetInt ("ScoreEnd", score);	
				Ranking.addRanking(score, (GameMode)PlayerPrefs.GetInt ("GameMode"),Ranking.countPlayer);
				Application.LoadLevel("WinScene");	//ClearGame
				return;
			} 
			else if (Time.time > nextTime) {
				// Flooring Time.time keeps ticks on whole seconds. For example, at 3.4 s nextTime
				// becomes 4, so the next decrement happens after 4 s.
				nextTime = (int)Time.time + 1 ;
				timeAttack --;
				GameObject.Find("Time - Label").GetComponent<UILabel>().text = "" +  timeAttack;
			}
		}

		if(GameObject.Find("moveController").GetComponent<moveScript>().isMoved) {	
			// In life mode during a bonus round, stick input is ignored and the crosshair stays put.
			if (modeGame == (int)GameMode.MODE_LIFE && typeGame == (int)TypeGame.BONUS) {
				return;
			}
			
	    	Vector2 a = GameObject.Find("moveController").GetComponent<moveScript>().position;//”»’èˆÊ’u‚Æ‚µ‚Äˆø‚«Žæ‚é

			touchMovePos.x += (a.x)*speed;
			touchMovePos.y += (a.y)*speed;
			
			// x is held inside the letterboxed area, from 100 to 1180 in the 1280x720 example,
			// while y may span the full screen height.
			if(touchMovePos.x < scr.x) {
				touchMovePos.x = scr.x;
			} else if(touchMovePos.x > Screen.width - scr.x) {
				touchMovePos.x = Screen.width - scr.x;
			}
			
			if(touchMovePos.y < 0) {
				touchMovePos.y = 0;
			} else if(touchMovePos.y > Screen.height) {
				touchMovePos.y = Screen.height;
			}
		}

		// ‹y‚Ýˆø‚«Žæ‚Á‚½ÀÛ‚Ì“Š˜HÝ’è
		viewGunPos = new Vector3 (touchMovePos.x, Screen.height - touchMovePos.y, 0);

		Ray ray =  Camera.main.ScreenPointToRay (new Vector3(touchMovePos.x, touchMovePos.y, 0));
		// ray‚É“–‚½‚Á‚½ê‡ ray‚ÌƒSƒ“‚âkingofthebird‚ª“–‚½‚Á‚½”»’è‚ª—Ò‚Å‚«‚Ä‚é
		if(Physics.Raycast(transform.position, ray.direction, out hit)) {
			hitOk = true;
			hitObject = hit.collider.gameObject;
		}
		
		// Nothing in the shown code sets hitOk back to false, so after the first hit the gun keeps
		// turning toward the last recorded hit point.
		if (hitOk) {
			// ù‰ñ‚ðˆÈ‰º‚Ìˆ—‚Å§Œä
			gun.transform.rotation = Quaternion.Slerp(gun.transform.rotation,
			                                       Quaternion.LookRotation(hit.point - transform.position),
			                                       speedRot * Time.deltaTime);
		}
	}

	void OnGUI() {
		// OnGUI's y axis points down, so viewGunPos holds the flipped y, and the texture is
		// centred on it.
		GUI.DrawTexture(new Rect(viewGunPos.x - targetSrc.width/2,viewGunPos.y - targetSrc.height/2,targetSrc.width,targetSrc.height),textureViewGun);
	}


	private void stopBgmMenu() {
		menumusic = GameObject.Find ("AudioSourceMenu");
		
		if (menumusic) {
			Destroy(menumusic);
		}
	}


	/// <summary>
	/// Snaps the crosshair to the object's screen position and marks the object as the current
	/// target.
	/// </summary>
	public void targetRotation(GameObject obj) {
		Vector3 p = Camera.mainCamera.WorldToScreenPoint(obj.transform.position);
		touchMovePos.x = p.x;
		touchMovePos.y = p.y;
		
		hitObject = obj;
	}
}
