/*
 * Spawns targets on a timer from two spawn points. Each frame Update picks the timed or lives
 * generator from the saved GameMode. In normal rounds timed mode draws random types and gaps,
 * while lives mode moves through six stages by spawn count. Each stage sets the type odds, the gap
 * and the side. When the camera's typeGame is BONUS, SKEET_BONUS bonus targets come out at the
 * bonus rate. nextTime and timePlus carry the schedule across pause and resume.
 */
using System;
using UnityEngine;

public class SkeetSpawn : MonoBehaviour {
		private const int STAGE1 = 1;
		private const int STAGE2 = 2;
		private const int STAGE3 = 3;
		private const int STAGE4 = 4;
		private const int STAGE5 = 5;
		private const int STAGE6 = 6;

		private const int TOTAL_SKEET1 = 5;
		private const int TOTAL_SKEET2 = 10;
		private const int TOTAL_SKEET3 = 20;
		private const int TOTAL_SKEET4 = 40;
		private const int TOTAL_SKEET5 = 60;

		/// <summary>
		/// Seconds between normal spawns.
		/// </summary>
		private const float SLOW = 4f;
		private const float MEDIUM = 3f;
		private const float FAST = 2f;
		private const float VERY_FAST = 1f;

		/// <summary>
		/// Seconds between bonus spawns, per mode.
		/// </summary>
		private const float BONUS_RATE_LIFE = 0.5f;
		private const float BONUS_RATE_TIME = 1f;

		public const int SKEET_BONUS = 5;
	
	public GameObject skeet;
	public GameObject skeetPref_1;
	public GameObject skeetPref_2;
	public GameObject skeetPref_3;
	/// <summary>
	/// Gap applied after the next spawn, since nextTime is computed before a stage changes it.
	/// </summary>
	private float rateTime;
	private float rateTimeBonus;
	
	/// <summary>
	/// Time.time after which the next target may spawn.
	/// </summary>
	private float nextTime;
	public Transform sourceTransform1;
	public Transform sourceTransform2;
	/// <summary>
	/// Normal targets spawned in lives mode; it selects the stage.
	/// </summary>
	private int countSkeet = 0;
	private bool isPaused = false;
	/// <summary>
	/// Remaining wait saved at pause. Resume and each normal spawn set it to 0, so it adds nothing
	/// to the checks while play runs.
	/// </summary>
	private float timePlus;
	/// <summary>
	/// Bonus targets still to spawn in the current bonus round.
	/// </summary>
	public int skeetBonus = SKEET_BONUS;
	public UILabel bonusAlert;

	// Use this for initialization
	void Start () {
		rateTime = SLOW;
		// A zero nextTime lets the first target spawn on the first unpaused frame.
		nextTime = 0F;
		//bat dau mode time gen Bonus sau 1 s
		if (PlayerPrefs.GetInt("GameMode") == (int)GameMode.MODE_TIME) {
			rateTimeBonus = BONUS_RATE_TIME;
		} else {
			rateTimeBonus = BONUS_RATE_LIFE;
		}

		countSkeet = 0;
		skeetBonus = SKEET_BONUS;
		
		bonusAlert = (UILabel)Common.Find ("Bonus-Alert", typeof(UILabel));

		// In timed mode taps always go to Shoot; BonusRange is used only in lives mode.
		if (PlayerPrefs.GetInt("GameMode") == (int)GameMode.MODE_TIME) {
			GameObject.Find ("Shoot").collider.enabled = true;
			GameObject.Find ("BonusRange").collider.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing spawns while paused; the remaining wait is kept in timePlus.
		if (isPaused) {
			return;
		}
		if (PlayerPrefs.GetInt("GameMode") == (int)GameMode.MODE_TIME) {
			genSkeetModeTime(); 
		} else {
			genSkeetModeLife();
		}
	}

	private void genSkeetModeTime() {
		rateTimeBonus = BONUS_RATE_TIME;
		if (GameObject.Find ("Main Camera").GetComponent<CameraController> ().typeGame == (int)TypeGame.NORMAL) {
			if (Time.time > nextTime + timePlus) {
				timePlus = 0;
				// nextTime uses the old rateTime, and only then is a new gap drawn, so each drawn
				// gap applies after the following spawn.
				nextTime = Time.time + rateTime;
				
				// One roll in 10 gives BREAK, else one in 3 HIGH_POINT: 10% BREAK, 30% HIGH_POINT
				// and 60% NORMAL.
				int skeetType = getTypeSkeet(3, 10);
				// Float Range returns a gap between 1 and 3 seconds.
				rateTime = UnityEngine.Random.Range (VERY_FAST, MEDIUM);
				int direct = randomMinMax (0, 1);
				genSkeetWithType(skeetType, direct, false);
			}
		} else {
			// In timed mode the round ends once every bonus target has spawned. Next, nextTime =
			// now + rateTime − 1, so with rateTime 2 the next normal target comes 1 s later.
			if (skeetBonus <= 0) {
				nextTime = Time.time + rateTime - rateTimeBonus;
				skeetBonus = SKEET_BONUS;

				GameObject.Find ("Main Camera").GetComponent<CameraController> ().typeGame = (int)TypeGame.NORMAL;
				GameObject.Find ("Reload").collider.enabled = true;
				return;
			}
			
			if (Time.time > nextTime + timePlus) {
				nextTime = Time.time + rateTimeBonus;
				genSkeetBonus();
			}
		}
	}

	/*
	 * MODE 2
	 */
	private void genSkeetModeLife() {
		rateTimeBonus = BONUS_RATE_LIFE;
		if (GameObject.Find ("Main Camera").GetComponent<CameraController> ().typeGame == (int)TypeGame.NORMAL) {
			if (Time.time > nextTime + timePlus) {
				timePlus = 0;
				nextTime = Time.time + rateTime;
				
				// Spawns 1–5 are stage 1, 6–10 stage 2, 11–20 stage 3, 21–40 stage 4, 41–60 stage
				// 5 and later ones stage 6.
				if (countSkeet < TOTAL_SKEET1) {
					genSkeetWithStage(STAGE1);
				} else if (countSkeet < TOTAL_SKEET2) {
					genSkeetWithStage(STAGE2);
				} else if (countSkeet < TOTAL_SKEET3) {
					genSkeetWithStage(STAGE3);
				} else if (countSkeet < TOTAL_SKEET4) {
					genSkeetWithStage(STAGE4);
				} else if (countSkeet < TOTAL_SKEET5) {
					genSkeetWithStage(STAGE5);
				} else {
					genSkeetWithStage(STAGE6);
				}
			}
		} else {
			// In lives mode the spawner only holds once the bonus targets are out;
			// checkCollisionBonus ends the round when its own count reaches 0.
			if (skeetBonus <= 0) {
				nextTime = Time.time + rateTime - rateTimeBonus;
				return;
			}
			
			if (Time.time > nextTime + timePlus) {
				nextTime = Time.time + rateTimeBonus;
				genSkeetBonus();
			}
		}
	}

	/// <summary>
	/// Type 1 uses prefab 1, type 2 prefab 2, and any other value prefab 3. The name and tag set
	/// here are what the shooting, bonus and life code look for.
	/// </summary>
	private void genSkeetWithType(int type, int direct, bool isBonus) {
		GameObject skeet;
		if (type == (int)SkeetType.NORMAL) {
			skeet = Instantiate(skeetPref_1) as GameObject;
		} else if (type == (int)SkeetType.HIGH_POINT) {
			skeet = Instantiate(skeetPref_2) as GameObject;
		} else {
			skeet = Instantiate(skeetPref_3) as GameObject;
		}
		
		skeet.name = "Cylinder1";
		skeet.tag = "skeet";
		if (direct == 1) {
			skeet.transform.parent = sourceTransform1;
		} else {
			skeet.transform.parent = sourceTransform2;
		}
		// The target starts exactly at its spawn point.
		skeet.transform.localPosition = Vector3.zero;
		skeet.GetComponent<ObjSkeet>().type = type;
		skeet.GetComponent<ObjSkeet>().direct = direct;
		skeet.GetComponent<ObjSkeet>().isBonus = isBonus;
	}
	
	/// <summary>
	/// Two rolls, BREAK first. With (10, 50), BREAK is 1/50 = 2% and HIGH_POINT is 49/50 × 1/10 =
	/// 9.8%, which leaves NORMAL at 88.2%.
	/// </summary>
	private int getTypeSkeet(int perSkeet2, int perSkeet3) {
		if (randomMinMax (1, perSkeet3) == 1) {
			return (int)SkeetType.BREAK;
		}
		
		if (randomMinMax (1, perSkeet2) == 1) {
			return (int)SkeetType.HIGH_POINT;
		}
		
		return (int)SkeetType.NORMAL;
	}

	private void genSkeetWithStage(int stageSkeet) {
		// The stage was chosen from the count before this increment.
		countSkeet++;
		switch (stageSkeet) {
		case STAGE1:
			// skeet binh thuong
			int skeetType = getTypeSkeet(10, 50);
			rateTime = SLOW;
			// Stage 1 spawns only from sourceTransform1 and stage 2 only from sourceTransform2;
			// later stages pick a side at random.
			int direct = 1;
			genSkeetWithType(skeetType, direct, false);
			break;
		case STAGE2:
			// skeet binh thuong
			skeetType = getTypeSkeet(9, 45);
			rateTime = SLOW;
			direct = 0;
			genSkeetWithType(skeetType, direct, false);
			break;
		case STAGE3:
			skeetType = getTypeSkeet(8, 40);
			rateTime = MEDIUM;
			direct = randomMinMax(0, 1);
			genSkeetWithType(skeetType, direct, false);
			break;
		case STAGE4:
			skeetType = getTypeSkeet(7, 40);
			rateTime = MEDIUM;
			direct = randomMinMax(0, 1);
			genSkeetWithType(skeetType, direct, false);
			break;
		case STAGE5:
			skeetType = getTypeSkeet(6, 35);
			rateTime = FAST;
			direct = randomMinMax(0, 1);
			genSkeetWithType(skeetType, direct, false);
			break;
		case STAGE6:
			skeetType = getTypeSkeet(5, 30);
			// The gap is drawn between 1 and 2 seconds.
			rateTime = UnityEngine.Random.Range (VERY_FAST, FAST);
			direct = randomMinMax(0, 1);
			genSkeetWithType(skeetType, direct, false);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Resets both this counter and the one on BonusRange. The first bonus target comes
	/// rateTimeBonus seconds later.
	/// </summary>
	public void callSpawnBonus() {
		skeetBonus = SKEET_BONUS;
		GameObject.Find ("BonusRange").GetComponent<checkCollisionBonus>().skeetBonus = skeetBonus;
		nextTime = Time.time + rateTimeBonus;
		bonusAlert.gameObject.SetActive (true);
		
		// In timed mode the bonus alert hides itself after 2 s. Otherwise it stays until the round
		// ends.
		if (GameObject.Find("Main Camera").GetComponent<CameraController>().modeGame == (int)GameMode.MODE_TIME) {
			// Invoke calls callEndBonus by name, so renaming that method breaks the call.
			Invoke ("callEndBonus", 2f);
		}
	}

	public void callEndBonus() {
		if (bonusAlert.gameObject.activeSelf) {
			bonusAlert.gameObject.SetActive (false);
		}
	}

	public void callSpawnPause() {
		isPaused = true;
		// Saves how long was left. The value is negative if a spawn was already due.
		timePlus = nextTime - Time.time;
	}

	public void callSpawnResume() {
		isPaused = false;
		// Restores the same remaining wait relative to the new Time.time.
		nextTime = Time.time + timePlus;
		timePlus = 0;
	}

	private void genSkeetBonus() {
		// Bonus targets are type 1 or 2, never BREAK, so a bonus round cannot start another one.
		int skeetType = randomMinMax (1, 2);
		int direct = randomMinMax (0, 1);
		genSkeetWithType (skeetType, direct, true);
		skeetBonus--;
	}

	private int randomMinMax(int min, int max) {
		// Integer Range excludes its maximum, so +1 makes it inclusive: randomMinMax(0, 1) returns
		// 0 or 1.
		return UnityEngine.Random.Range (min, max + 1);
	}
}
