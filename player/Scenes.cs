// The scenes that the game's scripts load, built as Unity would load them from the (missing) scene
// files: objects named as the scripts look them up, blank placeholders for the missing art.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	public static void Build (string scene)
	{
		switch (scene) {
		case "TitleScene":
			// Go names each button after the scene value it gives ReplaceScene.
			foreach (string b in new[] { "PlayGame", "Ranking", "Help", "Saveme", "Quit" }) Go(b);
			// The menu music is kept across loads until the game's camera stops it.
			if (GameObject.Find("AudioSourceMenu") == null) {
				AudioSource music = new GameObject("AudioSourceMenu").AddComponent<AudioSource>();
				music.clip = new AudioClip("menu");
				music.Play();
				Object.DontDestroyOnLoad(music);
			}
			break;
		case "ModeScene":
			Go("LifeMode"); Go("TimeMode"); Go("Back");
			break;
		case "HelpScene":
			Go("Back");
			break;
		case "RankingScene":
			new GameObject("Ranking").AddComponent<Ranking>();
			Button<RankingTime>("Pre - Button");
			Button<RankingLife>("Next - Button");
			Sprite("Sprite (lbl_lifemode)");
			Sprite("Sprite (lbl_timemode)");
			// One row label per ranking place, named score0 up to countPlayer minus one.
			for (int i = 0; i < Ranking.countPlayer; ++i) Label("score" + i);
			Button<ShareScore>("Share");
			Go("Back");
			break;
		case "SavemeScene":
			new GameObject("SetCoin").AddComponent<SetCoin>();
			Label("Label - Coin");
			Label("Label - Count");
			Button<BuySaveme>("Buy");
			Go("Back");
			break;
		case "GameOverScene":
			new GameObject("GameOver").AddComponent<GameOver>();
			new GameObject("setScore").AddComponent<setScore>();
			Label("Score - Label");
			Label("Coin - Label");
			Music<AudioBgmGover>("AudioBgmGover").clipBgmGover = new AudioClip("gameover");
			Go("Ranking"); Go("Back");
			break;
		case "WinScene":
			new GameObject("GameEndModeTime").AddComponent<GameEndModeTime>();
			Label("Score - Label");
			Music<AudioBgmWin>("AudioBgmWin").clipBgmWin = new AudioClip("win");
			Go("Ranking"); Go("Back");
			break;
		case "PlayGameScene":
			PlayGame();
			break;
		case "InventoryExample":
			Inventory();
			break;
		default:
			Console.WriteLine("no scene " + scene);
			break;
		}
	}

	/// <summary>
	/// The camera looks along +z, tilted up, from 30 units behind the origin; targets leave SourcePos1 (left) and
	/// SourcePos2 (right), climb past 50 and 100 units from the origin, cross BonusRange in the middle
	/// and fall into FallZone below. Backdrop takes the shots at empty sky.
	/// </summary>
	static void PlayGame ()
	{
		new GameObject("moveController").AddComponent<moveScript>();
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		// The camera is 30 units behind the origin and 2 up. It looks along (0, 0.4, 1), which
		// tilts it about 22 degrees above the horizon.
		cam.transform.position = new Vector3(0, 2, -30);
		cam.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0.4f, 1));
		cam.AddComponent<Camera>();
		cam.AddComponent<Animation>();
		cam.AddComponent<CameraController>().textureViewGun = new Texture2D(64, 64) { name = "crosshair" };
		// The gun model sits 2 units in front of the camera.
		new GameObject("CartoonSMGprefab").transform.position = new Vector3(0, 0, -28);
		new GameObject("MuzzleFlash").AddComponent<Renderer>();

		Label("Label-Score", "0");
		Label("Label-Coin", "0");
		Label("Time - Label");
		Sprite("Sprite (coin)");
		// The three Pause buttons share one script; m_action alone tells them apart.
		Button<Pause>("Pause - Button").m_action = "Pause";
		Button<Pause>("Resume").m_action = "Resume";
		Button<Pause>("Home").m_action = "Home";
		ShootBehaviour shoot = Button<ShootBehaviour>("Shoot");
		shoot.distroyPartical = Prefab("Explosion");
		shoot.distroyPartical.AddComponent<ParticleEmitter>();
		shoot.scoEffPref = Prefab("ScoreText");
		shoot.scoEffPref.AddComponent<TextMesh>();
		shoot.scoEffPref.AddComponent<ScoreEff>();
		ReloadBullet reload = Button<ReloadBullet>("Reload");
		reload.bulletPrefab = Prefab("Bullet");
		reload.bulletPrefab.AddComponent<UISprite>();
		new GameObject("Grid - Bullet").AddComponent<UIGrid>();
		new GameObject("Grid - Life").AddComponent<UIGrid>();
		// Alerts start inactive, so Find returns null for them until a script shows them.
		Label("Reload-Alert", "Reload!", false).gameObject.AddComponent<Animation>();
		Label("Bonus-Alert", "Bonus!", false);
		Label("Saveme - Label", "", false);

		AudioSound sound = Music<AudioSound>("AudioSourceShort");
		sound.clipShoot = new AudioClip("shoot");
		sound.clipReload = new AudioClip("reload");
		Music<AudioBgmGamePlay>("AudioBgmGamePlay").clipBgmGamePlay = new AudioClip("bgm");

		GameObject left = new GameObject("SourcePos1"), right = new GameObject("SourcePos2");
		// The sources are 20 units left and right of the origin. Both are held by the one
		// SkeetSpawn on the left object.
		left.transform.position = new Vector3(-20, 0, 0);
		right.transform.position = new Vector3(20, 0, 0);
		SkeetSpawn spawn = left.AddComponent<SkeetSpawn>();
		spawn.sourceTransform1 = left.transform;
		spawn.sourceTransform2 = right.transform;
		spawn.skeetPref_1 = Skeet("Skeet1");
		spawn.skeetPref_2 = Skeet("Skeet2");
		spawn.skeetPref_3 = Skeet("Skeet3");

		// A trigger spanning x -5..5, y -15..65 and z -60..140.
		Box("BonusRange", new Vector3(0, 25, 40), new Vector3(10, 80, 200), true).AddComponent<checkCollisionBonus>();
		// A trigger spanning x -200..200, y -25..-5 and z -140..260, below where the targets fly.
		destroySkeet fall = Box("FallZone", new Vector3(0, -15, 60), new Vector3(400, 20, 400), true).AddComponent<destroySkeet>();
		fall.lifePrefab = Prefab("Life");
		fall.lifePrefab.AddComponent<UISprite>();
		fall.btnStyle = new GUIStyle();
		// Not a trigger and 10000 units wide at z 1000, so a shot aimed at empty sky still hits a
		// collider.
		Box("Backdrop", new Vector3(0, 0, 1000), new Vector3(10000, 10000, 1), false);
	}

	/// <summary>NGUI's inventory example: a character wearing items, item slots, and a viewport camera.</summary>
	static void Inventory ()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		Camera main = cam.AddComponent<Camera>();
		InvDatabase db = new GameObject("Item Database").AddComponent<InvDatabase>();
		db.items.Add(Item("Sword", InvBaseItem.Slot.Weapon, 1, 10));
		db.items.Add(Item("Axe", InvBaseItem.Slot.Weapon, 5, 15));
		db.items.Add(Item("Amulet", InvBaseItem.Slot.Amulet, 1, 20));
		db.items.Add(Item("Ring", InvBaseItem.Slot.Amulet, 10, 30));

		GameObject hero = new GameObject("Character");
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		// ID 7 matches none of the four items added above. InventoryTests expects a warning for
		// it.
		hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 2, 7 };
		foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Amulet }) {
			GameObject point = new GameObject(slot + " Point");
			// Attached to the character, so the worn model is placed under this point.
			point.transform.parent = hero.transform;
			point.AddComponent<InvAttachmentPoint>().slot = slot;
			UIEquipmentSlot equipSlot = Button<UIEquipmentSlot>(slot + " Slot");
			equipSlot.equipment = equipment;
			equipSlot.slot = slot;
			// The slot's label carries the item name that ScreenText and the tests read.
			equipSlot.label = equipSlot.gameObject.AddComponent<UILabel>();
		}
		Button<EquipRandomItem>("Random Item").equipment = equipment;
		UIItemStorage storage = new GameObject("Storage").AddComponent<UIItemStorage>();
		for (int i = 0; i < 2; ++i) {
			UIStorageSlot place = Button<UIStorageSlot>("Storage " + i);
			place.storage = storage;
			place.slot = i;
			place.label = place.gameObject.AddComponent<UILabel>();
		}
		UIEquipmentSlot empty = Button<UIEquipmentSlot>("Empty Slot");
		empty.label = empty.gameObject.AddComponent<UILabel>();

		UIViewport viewport = new GameObject("Viewport Camera").AddComponent<UIViewport>();
		viewport.gameObject.AddComponent<Camera>();
		// ViewportFollowsItsCornersOnScreen expects these corners to give a rect of 0.25, 0.278,
		// 0.5, 0.556.
		viewport.topLeft = Corner("Top Left", main, 320, 600);
		viewport.bottomRight = Corner("Bottom Right", main, 960, 200);
	}

	static Transform Corner (string name, Camera cam, float x, float y)
	{
		Ray ray = cam.ScreenPointToRay(new Vector3(x, y, 0));
		GameObject corner = new GameObject(name);
		// Each corner is placed 20 units out along the ray through its screen point.
		corner.transform.position = ray.origin + ray.direction * 20;
		return corner.transform;
	}

	static InvBaseItem Item (string name, InvBaseItem.Slot slot, int min, int max)
	{
		GameObject look = Prefab(name + " Model");
		look.AddComponent<TextMesh>().text = name;
		return new InvBaseItem { name = name, slot = slot, minItemLevel = min, maxItemLevel = max, attachment = look };
	}

	static GameObject Skeet (string name)
	{
		GameObject skeet = Prefab(name);
		skeet.AddComponent<ObjSkeet>();
		skeet.AddComponent<Rigidbody>();
		// A 4 by 4 by 4 collider is what the shots hit.
		skeet.AddComponent<Collider>().size = new Vector3(4, 4, 4);
		return skeet;
	}

	/// <summary>
	/// Engine.Prefab takes the new object out of the scene to serve as a template.
	/// </summary>
	static GameObject Prefab (string name) { return Engine.Prefab(new GameObject(name)); }

	static GameObject Box (string name, Vector3 position, Vector3 size, bool trigger)
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		Collider box = go.AddComponent<Collider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	/// <summary>A button: a collider, UIButton and its script, kept out of the game's view.</summary>
	static T Button<T> (string name) where T : MonoBehaviour, new()
	{
		// At y -1000, out of the camera's view, so taps aimed at the play field never reach a
		// button. The "click" command reaches it by name.
		GameObject go = Box(name, new Vector3(0, -1000, 0), Vector3.one, false);
		go.AddComponent<UIButton>();
		return go.AddComponent<T>();
	}

	static void Go (string gotoScene) { Button<ReplaceScene>(gotoScene).gotoScene = gotoScene; }

	static T Music<T> (string name) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	static UILabel Label (string name, string text = "", bool active = true)
	{
		GameObject go = new GameObject(name);
		// Set before the label is added. An inactive label is neither found by Find nor shown on
		// the screen.
		go.SetActive(active);
		UILabel label = go.AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static void Sprite (string name) { new GameObject(name).AddComponent<UISprite>(); }
}
