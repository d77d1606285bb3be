using UnityEngine;

	public class checkCollisionBonus : MonoBehaviour {
		public int skeetBonus;
		
		// Use this for initialization
		void Start () {
			GameObject.Find ("BonusRange").collider.enabled = false;
		}
		
		// Update is called once per frame
		void Update () {
		}
	
		/// <summary>
		/// In lives mode during a bonus round, a bonus target inside this area is shot
		/// automatically. After skeetBonus of them the round ends and normal controls come back.
		/// </summary>
		void OnTriggerStay(Collider other) {
			if (other.gameObject.name == "Cylinder1") {
				if (GameObject.Find ("Main Camera").GetComponent<CameraController> ().typeGame == (int)TypeGame.BONUS) {
					if (other.gameObject.GetComponent<ObjSkeet> ().isBonus == true) {
						destroySkeet (other.gameObject);
						// This counter is separate from the one in SkeetSpawn. It is reset by
						// callSpawnBonus.
						skeetBonus--;
						if (skeetBonus <= 0) {
							GameObject.Find ("Shoot").collider.enabled = true;
							GameObject.Find ("Reload").collider.enabled = true;
							GameObject.Find ("BonusRange").collider.enabled = false;
			
							// quay lai mode thuong
							GameObject.Find ("Main Camera").GetComponent<CameraController> ().typeGame = (int)TypeGame.NORMAL;
						
							GameObject.Find ("SourcePos1").GetComponent<SkeetSpawn>().callEndBonus();
						}
					}
				} else {
					return;
				}
			}
		}
	
		public void destroyAllSkeets() {
			GameObject[] objs = GameObject.FindGameObjectsWithTag("skeet");
			foreach (GameObject obj in objs) {
				// HIGH_POINT and BREAK targets on screen are left as they are when a bonus round
				// starts (the BREAK target being scored would start it again). All others are shot.
				if (obj.GetComponent<ObjSkeet>().type != (int)SkeetType.HIGH_POINT && obj.GetComponent<ObjSkeet>().type != (int)SkeetType.BREAK) {
					destroySkeet(obj);
				}
			}
		}

		private void destroySkeet(GameObject obj) {
			// The camera is turned to the target first, because fireAnimation scores whatever the
			// camera hitObject is.
			GameObject.Find ("Main Camera").GetComponent<CameraController>().targetRotation(obj);
			GameObject.Find ("Shoot").GetComponent<ShootBehaviour> ().fireAnimation ();
		}
	}
