using UnityEngine;

public class destroySkeet : MonoBehaviour {
	/// <summary>
	/// Life icons are named Life_0 to Life_4. Lost lives are hidden from index 0 upward.
	/// </summary>
	public const int LIFE_MAX = 5;

	private GameObject obj;
	public bool isPause = false;
	
	public GameObject lifePrefab;
	public int countLife;
	private GameObject lifeGrid;
	
	/*
	 * SAVE ME
	 * */
	private UILabel savemeLabel;
	public int savemeTime = 9;
	private int savemeCount;
	
	public GUIStyle btnStyle;
	private Rect textureSaveme;
	private Vector3 posSaveme;
	
	// Use this for initialization
	void Start () {
		// Timed mode has no lives, so the life grid and save-me setup are skipped.
		if (PlayerPrefs.GetInt("GameMode") == (int)GameMode.MODE_TIME) {
			return;
		}
		isPause = false;
		
		/* 
		 * save ME
		 *  */
		posSaveme = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		savemeTime = 9;
		savemeLabel = (UILabel) Common.Find("Saveme - Label", typeof(UILabel));		
		
		
		countLife = LIFE_MAX;
		lifeGrid = GameObject.Find("Grid - Life");
		
		lifeGenerate(countLife);
		
		textureSaveme = new Rect (0, 0, 120, 45);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "Cylinder1") {
			// xoa skeet bay qua vung an
			Destroy(other.gameObject);
			
			// kiem tra time thi mat may cai nay cung dc
			if (PlayerPrefs.GetInt("GameMode") == (int)GameMode.MODE_TIME) {
				// A target getting through is only removed in timed mode; no life is lost.
				return;
			}
			
			// With no life left the save-me countdown is already running; the target is only removed.
			if (countLife <= 0) {
				return;
			}
			
			//bỏ mạng
			GameObject.Find("Life_" + (LIFE_MAX-countLife)).SetActive(false);
			countLife--;
			
			if (countLife <= 0) {
				this.pauseGame();
			}
		}
	}
	
	private void pauseGame() {
		// set bien isPause = true;
		isPause = true;
		
		// dat lai trang thai  stage
		GameObject.Find ("Main Camera").GetComponent<CameraController> ().stageGame = (int)StatusGame.PAUSE;
			
		// dung spaw
		GameObject.Find ("SourcePos1").GetComponent<SkeetSpawn> ().callSpawnPause ();

		// gan diem de qua man gameover
		PlayerPrefs.SetInt("ScoreEnd", GameObject.Find ("Main Camera").GetComponent<CameraController> ().score);

		// tam dung animation alert reload dan
		if (GameObject.Find ("Reload").GetComponent<ReloadBullet> ().reloadAlert.gameObject.activeSelf) {
			GameObject.Find ("Reload").GetComponent<ReloadBullet> ().reloadAlert.gameObject.animation.Stop ("Alert");
		}
		
		// dis pause
		GameObject.Find("Pause - Button").collider.enabled = false;
		GameObject.Find("Shoot").collider.enabled = false;
		GameObject.Find("Reload").collider.enabled = false;
		
		// show count down save me label
		savemeTime = 9;
		savemeLabel.gameObject.SetActive (true);
		savemeLabel.gameObject.GetComponent<UILabel> ().text = "" + savemeTime;
		// Counts down once a second from 9. At 0 the game ends unless the save-me button is
		// pressed first.
		InvokeRepeating ("countDown", 1f, 1f);
	}
	
	// count down
	private void countDown() {
		// The decrement happens before the check, so the label shows 8 after the first tick and
		// the game ends on the ninth tick.
		if (--savemeTime == 0) {
			CancelInvoke ("countDown");
			toEndGame();
		}
		savemeLabel.gameObject.GetComponent<UILabel> ().text = "" + savemeTime;
	}
	
	// continue game sau khi nhan nut save me
	public void continueGame() {
		if (GameObject.Find ("Reload").GetComponent<ReloadBullet> ().reloadAlert.gameObject.activeSelf) {
			GameObject.Find ("Reload").GetComponent<ReloadBullet> ().reloadAlert.gameObject.animation.Play("Alert");
		}
		
		// bat lai cac nut
		GameObject.Find("Pause - Button").collider.enabled = true;
		GameObject.Find("Shoot").collider.enabled = true;
		GameObject.Find("Reload").collider.enabled = true;
		
		// spw start
		GameObject.Find ("SourcePos1").GetComponent<SkeetSpawn> ().callSpawnResume ();
		
		// update ui
		CancelInvoke ("countDown");
		savemeLabel.gameObject.SetActive (false);
		
		// Brings back every hidden life icon. countLife before the increment picks the icon index,
		// which runs backwards from the last one lost.
		while (countLife < LIFE_MAX) {
			countLife ++;
			int index = LIFE_MAX - countLife;
			UISprite sprite = (UISprite)Common.Find("Life_" + index, typeof(UISprite));			
			sprite.gameObject.SetActive(true);
		}
		lifeGrid.GetComponent<UIGrid>().repositionNow = true;
		
		isPause = false;
		GameObject.Find ("Main Camera").GetComponent<CameraController> ().stageGame = (int)StatusGame.PLAY;
	}
	
	// tao nut oke de vo game tiep
	void OnGUI() {
		if (isPause) {
			// tao btn save me
			if (GUI.Button (new Rect(Screen.width / 2 - Common.scaleA*textureSaveme.width / 2, 
				                      Screen.height/ 2 - Common.scaleA*textureSaveme.height / 2,
				                      Common.scaleA*textureSaveme.width,
				                      Common.scaleA*textureSaveme.height), "", btnStyle)) {
				// check count save me
				int count = PlayerPrefs.GetInt("CountSaveme");
				// Each save-me uses one stored CountSaveme. With none left, the button ends the
				// game.
				if (count >= 1) {
					count = count - 1;
					PlayerPrefs.SetInt("CountSaveme", count);
					continueGame();
				} else {
					toEndGame();
				}
			}
		}
	}
	
	
	// tao ra cac obj life
	private void lifeGenerate(int count) {
		for (int i = 0; i < count; i++) {
			GameObject life = Instantiate(lifePrefab) as GameObject;
			life.transform.parent = lifeGrid.transform;
			life.name = "Life_" + i;
			life.SetActive(true);
			life.transform.localPosition = new Vector3(life.transform.localPosition.x, life.transform.localPosition.y, 0);
			life.transform.localScale = lifePrefab.transform.localScale;
		}
		lifeGrid.GetComponent<UIGrid>().repositionNow = true;
	}
	
	private void toEndGame() {
		//lay ra diem hinh hien tai
		int score = GameObject.Find ("Main Camera").GetComponent<CameraController> ().score;
		// Coins are added to the running total in CoinEnd. The score replaces the previous
		// ScoreEnd.
		int coin = PlayerPrefs.GetInt("CoinEnd") + GameObject.Find ("Main Camera").GetComponent<CameraController> ().coin;

		// save score
		PlayerPrefs.SetInt("ScoreEnd", score);
		PlayerPrefs.SetInt ("CoinEnd", coin);
		GameMode mode = (GameMode)PlayerPrefs.GetInt ("GameMode");
		
		Ranking.addRanking (score, mode, Ranking.countPlayer);
		Application.LoadLevel ("GameOverScene");
	}
}
