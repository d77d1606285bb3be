using UnityEngine;

public class ReloadBullet : MonoBehaviour {
	
	public int BULLET_MAX;
	public int bulletCount;
	public GameObject bulletPrefab;
	private GameObject parent;
	public UILabel reloadAlert;
	public int isPaused = 0;
	public const int BULLET_MAX_MODELIFE = 6;
	public const int BULLET_MAX_MODETIME = 4;

	// Use this for initialization
	void Start () {
		// The timed mode gets 4 bullets; any other mode gets 6.
		if (PlayerPrefs.GetInt ("GameMode") == (int)GameMode.MODE_TIME) {
			BULLET_MAX = BULLET_MAX_MODETIME;
		} else {
			BULLET_MAX = BULLET_MAX_MODELIFE;
		}

		parent =  GameObject.Find("Grid - Bullet");
		bulletCount = BULLET_MAX;	// default
		bulletGenerate (bulletCount);
		
		// Common.Find is used because it also finds the alert while it is inactive.
		reloadAlert = (UILabel)Common.Find ("Reload-Alert", typeof(UILabel));
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnClick() {
		reloadBulletSuccess ();
	}

	/* ----------------from UButton------------ */

	public void reloadBulletSuccess() {
		GameObject.Find ("AudioSourceShort").GetComponent<AudioSound> ().PlaySoundReload ();
		reloadAlert.gameObject.SetActive (false);
		// The index counts down as the count rises, so with a max of 4 and a count of 1, the loop
		// re-enables Bullet_2, Bullet_1 and Bullet_0.
		while (bulletCount < BULLET_MAX) {
			bulletCount++;
			int i = BULLET_MAX - bulletCount;
			UISprite bul = (UISprite)Common.Find("Bullet_"+i, typeof(UISprite));
			bul.gameObject.SetActive(true);
		}

		// Repositioning re-lays the grid around the re-enabled sprites.
		parent.GetComponent<UIGrid> ().repositionNow = true;
	}

	// gameStart -> generate count bullets
	private void bulletGenerate(int count) {		
		for(int i=0; i<count; i++) {
			GameObject o = Instantiate( bulletPrefab ) as GameObject;
			o.transform.parent = parent.transform;
			// These names must match the "Bullet_" plus index lookup used in the refill.
			o.name = "Bullet_"+i;
			o.SetActive( true );
			o.transform.localPosition = new Vector3(o.transform.localPosition.x, o.transform.localPosition.y, 0f); // defaut localpos z of Grid bullet is not Zero
			o.transform.localScale = bulletPrefab.transform.localScale;
		}

		parent.GetComponent<UIGrid> ().repositionNow = true;
	}
}
