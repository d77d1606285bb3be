/*
 * Launches one clay target with a random upward velocity chosen by its type and direction, and
 * sets its score and coin values. Each frame it watches the camera's stageGame. On pause it saves
 * the rigidbody's velocities and puts the body to sleep, and on resume it wakes the body and
 * restores them. The isPaused flag ensures each switch runs once.
 */
using UnityEngine;

public class ObjSkeet : MonoBehaviour {
	public int type; // 1-2-3 type
	public int direct; // 1 : ‰EA2 : ¶’[
	public float vType1 = 40f;
	public float vType2 = 45f;
	public float vType3 = 50f;
	private Vector3 velocity;
	public float x_min = 5f;
	public float x_max = 15f;
	public float z_fix = 10f;
	public float yz_fmin = 1f;
	public float yz_fmax = 2f;
	private int isPaused = 0;
	private Vector3 velocitySave;
	private Vector3 angularVelocitySave;
	private int score;
	public int scoType1 = 10;
	public int scoType2 = 20;
	public int scoType3 = 0;
	private int coin;
	public int coinType1 = 0;
	public int coinType2 = 20;
	public int coinType3 = 50;		
	public bool isBonus;

	public int Score {
		get { return score; }
		set { score = value; }
	}

	public int Coin {
		get { return coin; }
		set { coin = value; }
	}

	// Use this for initialization
	void Start () {
		skeetGen (type, direct);
	}
	
	// Update is called once per frame
	void Update () {
		// The camera is looked up by name every frame. This relies on an object called "Main
		// Camera" that carries a CameraController.
		int stagePause = GameObject.Find ("Main Camera").GetComponent<CameraController> ().stageGame;

		if (stagePause == (int)CameraController.StageGame.isPause && isPaused == 0) {
			isPaused = 1;
			
			velocitySave = rigidbody.velocity;
			angularVelocitySave = rigidbody.angularVelocity;
			rigidbody.Sleep();
			return;
		} else if (stagePause == (int)CameraController.StageGame.isPlay && isPaused == 1) {
			isPaused = 0;
			
			rigidbody.WakeUp();
			rigidbody.velocity = velocitySave;
			rigidbody.angularVelocity = angularVelocitySave;
			return;
		}
	}

	//skeet generate
	private Vector3 velocityGen() {
		Vector3 velo;
		// Builds a random direction and returns it as a unit vector. For example, with z_fix 10
		// and the NORMAL range, y falls between 15 and 22. A vector (10, 20, 10) has length about
		// 24.49 and normalises to about (0.41, 0.82, 0.41).
		float ry = Random.Range (yz_fmin * z_fix, yz_fmax * z_fix);
		velo = new Vector3 (Random.Range (x_min, x_max), ry, z_fix);
		float distance = Vector3.Distance( Vector3.zero,velo);
		Vector3 dis = new Vector3(velo.x/distance, velo.y/distance, velo.z/distance);

		return dis;
	}

	/// <summary>
	/// Each case replaces the yz_fmin and yz_fmax values set in the inspector before drawing a
	/// direction. The unit vector is then multiplied by that type's speed, so a NORMAL skeet moves
	/// at exactly 40. A direct value of 1 keeps x positive; any other value flips it to the left.
	/// An unknown type leaves the velocity, score and coin unchanged.
	/// </summary>
	private void skeetGen(int type, int direct) {
		switch (type)
		{
		case (int)SkeetType.NORMAL:
			// speed -> slow
			yz_fmin = 1.5f;
			yz_fmax = 2.2f;
			Vector3 v1 = velocityGen ();
			if (direct == 1) {
				rigidbody.velocity = new Vector3 (v1.x*vType1, v1.y*vType1, v1.z*vType1);	// right
			} else {
				rigidbody.velocity = new Vector3 (-v1.x*vType1, v1.y*vType1, v1.z*vType1);	// left
			}

			score = scoType1;
			coin = coinType1;
			break;
			
		case (int)SkeetType.HIGH_POINT:
			// speed -> normal
			yz_fmin = 1.2f;
			yz_fmax = 2f;
			Vector3 v2 = velocityGen ();
			if (direct == 1) {
				rigidbody.velocity = new Vector3 (v2.x*vType2, v2.y*vType2, v2.z*vType2);	// right
			} else {
				rigidbody.velocity = new Vector3 (-v2.x*vType2, v2.y*vType2, v2.z*vType2);	// left
			}

			score = scoType2;
			coin = coinType2;
			break;
			
		case (int)SkeetType.BREAK:
			// speed -> fast
			yz_fmin = 1f;
			yz_fmax = 1.8f;
			Vector3 v3 = velocityGen ();
			if (direct == 1) {
				rigidbody.velocity = new Vector3 (v3.x*vType3, v3.y*vType3, v3.z*vType3);	// right
			} else {
				rigidbody.velocity = new Vector3 (-v3.x*vType3, v3.y*vType3, v3.z*vType3);	// left
			}

			score = scoType3;
			coin = coinType3;
			break;
			
		default:
			break;
		}
	}
}
