/*
 * Plays whole rounds through the Game base class's scripted clicks, waits and taps. It checks
 * launch timing, side and speed in each mode, the lives row, the saveme countdown, spending a
 * saveme or having none left, and the ranked result of a time attack.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RoundTests : Game
{
	[Fact]
	public void LifeModeLaunchesFromTheLeftThenTheRightAtEachTypesSpeed ()
	{
		Do("click PlayGame", "click LifeMode");
		// Over 21 seconds, life mode launches six targets: five with direct 1, then one with
		// direct 0.
		List<KeyValuePair<float, ObjSkeet>> launched = Watch(21);
		Assert.Equal(6, launched.Count);
		AssertGaps(launched, 0, 4, 4);
		Assert.True(launched.GetRange(0, 5).TrueForAll(l => l.Value.direct == 1));
		Assert.Equal(0, launched[5].Value.direct);

		for (int type = 1; type <= 3; ++type) {
			Vector3 v = Launch(type).GetComponent<Rigidbody>().velocity;
			// Speed grows by 5 per type, so types 1, 2 and 3 fly at 40, 45 and 50; direct 0 flips
			// the sign of x.
			Assert.Equal(35 + 5 * type, v.magnitude, 3);
			Assert.True(v.x > 0 && v.y > v.z && v.z > 0);
			Assert.True(Launch(type, 0).GetComponent<Rigidbody>().velocity.x < 0);
		}
	}

	[Fact]
	public void TimeModeLaunchesFromEitherSideEveryOneToThreeSecondsWithoutLives ()
	{
		Do("click PlayGame", "click TimeMode");
		List<KeyValuePair<float, ObjSkeet>> launched = Watch(20);
		// The first gap is the 4 s set in Start; the spawns after it draw their own.
		AssertGaps(launched, 1, 1, 3);
		Assert.Contains(launched, l => l.Value.direct == 0);
		Assert.Contains(launched, l => l.Value.direct == 1);
		// Unity's overloaded == reports the first target, which has already been destroyed, as
		// null, which Assert.Null would not.
		Assert.True(launched[0].Value == null);
		Assert.Null(GameObject.Find("Life_0"));
		Assert.True(Enabled("Shoot"));
	}

	[Fact]
	public void LostLivesOpenTheSavemeCountdownAndASavemeGoesOn ()
	{
		PlayerPrefs.SetInt("CountSaveme", 1);
		PlayerPrefs.SetInt("CoinEnd", 700);
		Do("click PlayGame", "click LifeMode");
		for (int i = 0; i < 5; ++i) Assert.NotNull(GameObject.Find("Life_" + i));
		Do("wait 7.5");
		Assert.Null(GameObject.Find("Life_0"));
		Assert.NotNull(GameObject.Find("Life_1"));
		while (GameObject.Find("Saveme - Label") == null) Engine.Frame();
		Assert.Equal("9", Text("Saveme - Label"));
		Assert.False(Enabled("Pause - Button") || Enabled("Shoot") || Enabled("Reload"));
		// The target count staying equal over a second shows that no target is added or removed
		// while the countdown runs.
		int targets = GameObject.FindGameObjectsWithTag("skeet").Length;
		Do("wait 1");
		Assert.Equal("8", Text("Saveme - Label"));
		Assert.Equal(targets, GameObject.FindGameObjectsWithTag("skeet").Length);

		// Tapping during the countdown spends the one saveme, refills all five lives and gives the
		// controls back.
		Do("tap 640 360");
		Assert.Equal(0, PlayerPrefs.GetInt("CountSaveme"));
		for (int i = 0; i < 5; ++i) Assert.NotNull(GameObject.Find("Life_" + i));
		Assert.True(Enabled("Pause - Button") && Enabled("Shoot") && Enabled("Reload"));
		Assert.Null(GameObject.Find("Saveme - Label"));

		GameObject target = Launch(2);
		Shoot(target);
		while (GameObject.Find("Saveme - Label") == null) Engine.Frame();
		Do("wait 9");
		Assert.Equal("GameOverScene", Application.loadedLevelName);
		// One type 2 hit scores 20, which adds to the 700 coins for 720 and is stored as the top
		// score for mode 0.
		Assert.Equal(20, PlayerPrefs.GetInt("ScoreEnd"));
		Assert.Equal(720, PlayerPrefs.GetInt("CoinEnd"));
		Assert.Equal(20, PlayerPrefs.GetInt("mode_0_score_0"));
	}

	[Fact]
	public void TheSavemeButtonWithNoneLeftEndsTheGame ()
	{
		Do("click PlayGame", "click LifeMode");
		while (GameObject.Find("Saveme - Label") == null) Engine.Frame();
		// A target that reaches the zone with no life left is only removed.
		GameObject late = Launch(1);
		late.transform.position = GameObject.Find("FallZone").transform.position;
		// Standard error is captured for one frame to show that removing the late target logs
		// nothing.
		System.IO.TextWriter stderr = System.Console.Error;
		System.IO.StringWriter errors = new System.IO.StringWriter();
		System.Console.SetError(errors);
		Engine.Frame();
		System.Console.SetError(stderr);
		Assert.Equal("", errors.ToString());
		Assert.True(late == null);
		// With no saveme left, the same tap ends the round.
		Do("tap 640 360");
		Assert.Equal("GameOverScene", Application.loadedLevelName);
	}

	[Fact]
	public void TimeAttackCountsDownSixtySecondsThenRanksTheScore ()
	{
		Do("click PlayGame", "click TimeMode", "wait 1");
		Assert.Equal("58", Text("Time - Label"));
		Shoot(Launch(1));
		float start = Time.time;
		while (Application.loadedLevelName == "PlayGameScene") Engine.Frame();
		Engine.Frame();
		// The 60 second clock had about 58 seconds left when timing began, hence the 57 to 59
		// window.
		Assert.InRange(Time.time - start, 57, 59);
		Assert.Equal("WinScene", Application.loadedLevelName);
		Assert.Equal("10", Text("Score - Label"));
		Assert.Equal(10, PlayerPrefs.GetInt("mode_1_score_0"));
	}
}
