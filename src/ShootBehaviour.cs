/*
 * Handles a tap on the shoot control and scores whatever target the camera reports as hit. OnClick
 * refuses to fire with an empty magazine on the Reload object. Outside bonus rounds it also hides
 * one bullet icon and decrements the count. fireAnimation plays the sound, flashes the muzzle and
 * runs the camera animation. It then scores and destroys the camera's hitObject if that is a
 * spawned target. Score, coin and round type live on the Main Camera's CameraController, which
 * this code and the spawner both read and write.
 */
using UnityEngine;

public class ShootBehaviour : MonoBehaviour {
		private GameObject aniFlashGun;
		private RaycastHit hit;
		public GameObject distroyPartical;
		private Vector3 pos;


		public GameObject scoEffPref;
	// Use this for initialization
	void Start () {
		aniFlashGun = GameObject.Find ("MuzzleFlash");		
	}
	
	// Update is called once per frame
	void Update () {
		// Hides the flash every frame, so the renderer enabled in fireAnimation stays visible only
		// until the next Update.
		aniFlashGun.GetComponent<Renderer>().enabled = false;
	}

	void OnClick() {
		GameObject Obj_Reload = GameObject.Find ("Reload");
		// kiem tra neu dan het, thi k ban ra dan
		int count = Obj_Reload.GetComponent<ReloadBullet> ().bulletCount;
		if (count == 0) {
			return;
		}

		fireAnimation ();

		GameObject objMainCamera = GameObject.Find ("Main Camera");
		// In bonus rounds shots cost nothing. Otherwise, with a full magazine (count equal to
		// BULLET_MAX) the icon hidden is Bullet_0, the next shot hides Bullet_1, and so on.
		if (objMainCamera.GetComponent<CameraController> ().typeGame != (int)TypeGame.BONUS) {
			//xoa dan
			GameObject.Find("Bullet_" + (Obj_Reload.GetComponent<ReloadBullet>().BULLET_MAX - count)).SetActive (false);
			count--;
			Obj_Reload.GetComponent<ReloadBullet>().bulletCount =count;
			
			// Once the last bullet is used, the reload alert is shown; the activeSelf check skips
			// reactivating an alert already visible.
			if (count == 0) {
				// alert cong an ban
				UILabel alertLabel = Obj_Reload.GetComponent<ReloadBullet>().reloadAlert;
				if (!alertLabel.gameObject.activeSelf) {
					alertLabel.gameObject.SetActive (true);
				}
			}
		}
	}

	public void fireAnimation() {
        GameObject.Find("AudioSourceShort").GetComponent<AudioSound>().PlaySoundShoot ();
		aniFlashGun.GetComponent<Renderer> ().enabled = true;
		GameObject.Find ("Main Camera").GetComponent<CameraController> ().runAnimationCamera ();
		GameObject hitObject = GameObject.Find ("Main Camera").GetComponent<CameraController> ().hitObject;
		// Only objects named "Cylinder1" count as hits; SkeetSpawn gives every target it creates
		// that name.
		if (hitObject && hitObject.name == "Cylinder1") {
			GameObject effect = Instantiate (distroyPartical) as GameObject;
			ParticleEmitter particle= effect.GetComponent<ParticleEmitter>();
			particle.transform.position = hitObject.transform.position;
			// Scoring must come before Destroy because it reads the target's ObjSkeet and
			// transform.
			updateScore (hitObject);
			Destroy(hitObject);
            hitObject = null;
		}
	}

	private void updateScore(GameObject obj) {
		// effScoShow calls scoCalc on its own; both calls see the same object and mode, so the
		// popup matches the added score.
		effScoShow (obj);
		int score = GameObject.Find ("Main Camera").GetComponent<CameraController> ().score + scoCalc (obj);
		GameObject.Find ("Main Camera").GetComponent<CameraController> ().score = score;
		GameObject.Find ("Label-Score").GetComponent<UILabel> ().text = "" + score;

		// Coins are collected only in lives mode.
		if (PlayerPrefs.GetInt ("GameMode") == (int)GameMode.MODE_LIFE) {
			int coin = GameObject.Find ("Main Camera").GetComponent<CameraController> ().coin + obj.GetComponent<ObjSkeet> ().Coin;
			GameObject.Find ("Main Camera").GetComponent<CameraController> ().coin = coin;
			GameObject.Find ("Label-Coin").GetComponent<UILabel> ().text = "" + coin;
		}

		// NORMAL and HIGH_POINT targets differ only in the Score and Coin on their ObjSkeet, so
		// nothing more happens here for them.
		switch (obj.GetComponent<ObjSkeet> ().type) {
		case (int)SkeetType.NORMAL:
			break;
		case (int)SkeetType.HIGH_POINT:
			break;
		case (int)SkeetType.BREAK:
			// A BREAK target starts a bonus round: the magazine refills, Reload is disabled, and in
			// lives mode taps go to BonusRange instead of Shoot.
			GameObject.Find ("Main Camera").GetComponent<CameraController> ().typeGame = (int)TypeGame.BONUS;

			GameObject.Find ("Reload").GetComponent<ReloadBullet>().reloadBulletSuccess ();
			GameObject.Find ("Reload").collider.enabled = false;

			if (PlayerPrefs.GetInt ("GameMode") == (int)GameMode.MODE_LIFE) {
				GameObject.Find ("Shoot").collider.enabled = false;
				GameObject.Find ("BonusRange").collider.enabled = true;
				// Fires at every normal target still on screen, scoring them through
				// fireAnimation.
				GameObject.Find ("BonusRange").GetComponent<checkCollisionBonus>().destroyAllSkeets();
			}

			// The spawner on SourcePos1 resets the bonus count, shows the bonus alert and
			// schedules the first bonus target.
			GameObject.Find ("SourcePos1").GetComponent<SkeetSpawn>().callSpawnBonus();
			break;
		default:
			break;
		}
	}

	//khoi tao point eff;
	private void effScoShow(GameObject obj) {
		int scoTemp = scoCalc (obj);
        // A score of zero or less shows no popup.
        if (scoTemp > 0)
        {
		    GameObject EffSco = Instantiate (scoEffPref) as GameObject;
		    // The popup goes under the same spawn point as the target (direct 1 means SourcePos1),
		    // so the target's localPosition is valid in that space; it is lifted 3 units.
		    if (obj.GetComponent<ObjSkeet> ().direct == 1) {
			    EffSco.transform.parent = GameObject.Find ("SourcePos1").transform;
		    } else {
			    EffSco.transform.parent = GameObject.Find ("SourcePos2").transform;
		    }
		
		    EffSco.transform.localPosition = new Vector3 (obj.transform.localPosition.x, obj.transform.localPosition.y + 3, obj.transform.localPosition.z);
		    EffSco.GetComponent<TextMesh>().text = "" + scoTemp;
        }
	}

	//tinh diem
	private int scoCalc(GameObject obj) {
		int scoTemp = obj.GetComponent<ObjSkeet> ().Score;
		// Distance is measured from the world origin and sets the multiplier.
		float dis = Vector3.Distance (Vector3.zero, obj.transform.position);

		// In lives mode a bonus target gets a flat ×5 whatever its distance. For example, Score 10
		// gives 50.
		if (PlayerPrefs.GetInt ("GameMode") == (int)GameMode.MODE_LIFE) {
			if (obj.GetComponent<ObjSkeet> ().isBonus == true) {
				scoTemp = scoTemp * 5;
			} else {
				// At a distance of 100 or more the score is ×10; from 50 up to 100 it is ×2; below
				// 50 it is unchanged. For example, Score 10 at 75 gives 20, and at 120 gives 100.
				if (dis >= 100) {
					scoTemp = scoTemp * 10;
				} else if (dis < 100 && dis >= 50) {
					scoTemp = scoTemp * 2;
				}
			}
		} else {
			// Timed mode ignores isBonus and uses the distance rule alone.
			if (dis >= 100) {
				scoTemp = scoTemp * 10;
			} else if (dis < 100 && dis >= 50) {
				scoTemp = scoTemp * 2;
			}
		}

		return scoTemp;
	}
}
