/*
 * Tests play in the game scene: dragging the crosshair and aiming the gun, shooting targets for
 * score, coins and effects, the magazine and its reload, and pause. Targets come from Game.Launch,
 * and each Engine.Frame is taken to move a body by a thirtieth of its velocity, so positions can
 * be checked exactly.
 */
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
	[Fact]
	public void DraggingMovesTheCrosshairAndAimsTheGunAtTheTargetUnderIt ()
	{
		Do("click PlayGame", "click LifeMode", "touch 10 5");
		// The later drag halves the screen offset, so the crosshair moves twice the drag: 10, 5
		// moves it by 20, 10 to 660, 370.
		Assert.Equal(new Vector3(660, 370, 0), Cam.touchMovePos);
		// The 72-pixel crosshair is drawn around its centre with y counted from the top: 660 - 36
		// = 624 and 720 - 370 - 36 = 314.
		Assert.Equal("crosshair (624, 314, 72, 72)", GUI.drawn[0]);
		Do("touch -1000 1000");
		// The crosshair is held within the screen, here at x 100 and y 720.
		Assert.Equal(new Vector3(100, 720, 0), Cam.touchMovePos);

		GameObject target = Launch(2);
		// Aims at where the target will be after one more frame, a thirtieth of its velocity
		// further on.
		Vector3 next = target.transform.position + target.GetComponent<Rigidbody>().velocity / 30;
		Vector3 p = Camera.main.WorldToScreenPoint(next);
		Do("touch " + (p.x - Cam.touchMovePos.x) / 2 + " " + (p.y - Cam.touchMovePos.y) / 2);
		Assert.Same(target, Cam.hitObject);
		Vector3 toTarget = (target.transform.position - Cam.transform.position).normalized;
		Vector3 gunForward = GameObject.Find("CartoonSMGprefab").transform.rotation * new Vector3(0, 0, 1);
		// A dot product above 0.999 puts the gun within about 2.6 degrees of the target's
		// direction.
		Assert.True(Vector3.Dot(toTarget, gunForward) > 0.999f);
	}

	[Fact]
	public void AShotUsesABulletAndScoresTheTargetByDistance ()
	{
		Do("click PlayGame", "click LifeMode");
		GameObject target = Launch(2);
		WaitUntilFarther(target, 50);
		Cam.targetRotation(target);
		// OnClick is sent directly so the muzzle flash can be checked before the next Engine.Frame
		// turns it off.
		GameObject.Find("Shoot").SendMessage("OnClick");
		Assert.True(Get<Renderer>("MuzzleFlash").enabled);
		Vector3 at = target.transform.position;
		Engine.Frame();
		Assert.False(Get<Renderer>("MuzzleFlash").enabled);
		Assert.True(target == null);
		Assert.True(Playing("AudioSourceShort", "shoot"));
		Assert.Equal("cameraAnimation", Get<Animation>("Main Camera").playing);
		Assert.Equal(at, GameObject.Find("Explosion(Clone)").transform.position);
		Assert.Equal("40", Get<TextMesh>("ScoreText(Clone)").text);
		Assert.Equal("40", Text("Label-Score"));
		Assert.Equal("20", Text("Label-Coin"));
		Assert.Null(GameObject.Find("Bullet_0"));

		target = Launch(1);
		WaitUntilFarther(target, 100);
		Shoot(target);
		// The type 1 target at a distance of 100 adds 100 to the 40 from the first shot.
		Assert.Equal("140", Text("Label-Score"));
		Assert.Null(GameObject.Find("Bullet_1"));
	}

	[Fact]
	public void AShotAtTheSkyScoresNothingAndAnEmptyMagazineDoesNotFire ()
	{
		Do("click PlayGame", "click TimeMode", "click Shoot");
		Assert.True(Playing("AudioSourceShort", "shoot"));
		Assert.Equal("Backdrop", Cam.hitObject.name);
		Assert.Equal("0", Text("Label-Score"));

		// These three shots empty the four-bullet time-mode magazine; the sound is stopped so a
		// fifth click can be shown to play nothing.
		Do("click Shoot", "click Shoot", "click Shoot");
		Get<AudioSource>("AudioSourceShort").Stop();
		GameObject.Find("Shoot").SendMessage("OnClick");
		Assert.False(Get<Renderer>("MuzzleFlash").enabled);
		Assert.False(Get<AudioSource>("AudioSourceShort").isPlaying);
	}

	[Fact]
	public void ReloadRefillsTheMagazineOfTheMode ()
	{
		Do("click PlayGame", "click LifeMode");
		Assert.Equal(6, Get<ReloadBullet>("Reload").bulletCount);
		Do("click Home", "click PlayGame", "click TimeMode");
		Assert.NotNull(GameObject.Find("Bullet_3"));
		Assert.Null(GameObject.Find("Bullet_4"));
		Do("click Shoot", "click Shoot", "click Shoot");
		Assert.Null(GameObject.Find("Reload-Alert"));
		Do("click Shoot");
		Assert.NotNull(GameObject.Find("Reload-Alert"));

		Do("click Reload");
		Assert.True(Playing("AudioSourceShort", "reload"));
		Assert.Null(GameObject.Find("Reload-Alert"));
		for (int i = 0; i < 4; ++i) Assert.NotNull(GameObject.Find("Bullet_" + i));
		Assert.Equal(4, Get<ReloadBullet>("Reload").bulletCount);
	}

	[Fact]
	public void PauseFreezesPlayUntilResumeAndHomeLeaves ()
	{
		Do("click PlayGame", "click LifeMode");
		GameObject target = Launch(1);
		Do("click Pause - Button");
		Assert.True(AdBanner.shown);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Enabled("Pause - Button") || Enabled("Shoot") || Enabled("Reload"));
		Vector3 at = target.transform.position;
		int targets = GameObject.FindGameObjectsWithTag("skeet").Length;
		// With timeScale at 0, neither the target nor the launches move in five seconds, and the
		// disabled Shoot spends no bullet.
		Do("wait 5", "click Shoot");
		Assert.Equal(at, target.transform.position);
		Assert.Equal(targets, GameObject.FindGameObjectsWithTag("skeet").Length);
		Assert.Equal(6, Get<ReloadBullet>("Reload").bulletCount);

		Vector3 velocity = target.GetComponent<Rigidbody>().velocity;
		Do("click Resume");
		Assert.False(AdBanner.shown);
		Assert.True(Enabled("Pause - Button") && Enabled("Shoot") && Enabled("Reload"));
		Assert.Equal(velocity, target.GetComponent<Rigidbody>().velocity);
		Engine.Frame();
		Assert.Equal(at.x + velocity.x / 30, target.transform.position.x, 3);

		Do("click Pause - Button", "click Home");
		Assert.False(AdBanner.shown);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("TitleScene", Application.loadedLevelName);
	}
}
