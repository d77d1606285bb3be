/*
 * Tests the bonus round that starts when a type 3 target is shot: what that shot destroys and
 * scores at once, how bonus targets are then launched and scored in life mode, and how time mode's
 * round spares bullets and runs to its end. Game's helpers launch targets through the spawner, aim
 * and shoot, and note launch times frame by frame.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BonusTests : Game
{
	[Fact]
	public void ABreakHitInLifeModeShootsTheNormalTargetsAndPlayGoesOn ()
	{
		Do("click PlayGame", "click LifeMode");
		Launch(1);
		GameObject high = Launch(2, 0), breaker = Launch(3);
		GameObject[] normals = System.Array.FindAll(GameObject.FindGameObjectsWithTag("skeet"), t => t.GetComponent<ObjSkeet>().type == 1);
		Shoot(breaker);
		Assert.True(breaker == null && System.Array.TrueForAll(normals, t => t == null));
		Assert.False(high == null);
		// Each type 1 target destroyed scores 10, so two of them would read 20, while the type 2
		// target is left flying.
		Assert.Equal("" + 10 * normals.Length, Text("Label-Score"));
		Assert.Equal("50", Text("Label-Coin"));
		Assert.Equal((int)TypeGame.BONUS, Cam.typeGame);
		Assert.NotNull(GameObject.Find("Bonus-Alert"));
		Do("wait 1");
		Assert.Equal("PlayGameScene", Application.loadedLevelName);
	}

	[Fact]
	public void LifeModeBonusTargetsAreShotInBonusRangeForFiveTimesTheirScore ()
	{
		Do("click PlayGame", "click LifeMode");
		Shoot(Launch(3));
		Assert.False(Enabled("Shoot") || Enabled("Reload"));
		Assert.True(Enabled("BonusRange"));
		int expected = int.Parse(Text("Label-Score"));
		List<KeyValuePair<float, ObjSkeet>> bonus = Watch(3);
		Assert.Equal(5, bonus.Count);
		AssertGaps(bonus, 0, 0.5f, 0.5f);
		foreach (var b in bonus) expected += 5 * b.Value.Score;
		Do("wait 3");
		Assert.True(bonus.TrueForAll(b => b.Value == null));
		Assert.Equal("" + expected, Text("Label-Score"));
		Assert.True(Enabled("Shoot") && Enabled("Reload"));
		Assert.False(Enabled("BonusRange"));
		Assert.Null(GameObject.Find("Bonus-Alert"));
		Assert.Equal((int)TypeGame.NORMAL, Cam.typeGame);
	}

	[Fact]
	public void TimeModeBonusRoundUsesNoBulletsAndEndsAfterItsFifthLaunch ()
	{
		Do("click PlayGame", "click TimeMode", "click Shoot");
		Shoot(Launch(3));
		// Two Shoot clicks came before this, yet the count reads 4, the full time-mode magazine,
		// and a further click leaves it there.
		Assert.Equal(4, Get<ReloadBullet>("Reload").bulletCount);
		Assert.False(Enabled("Reload") || Enabled("BonusRange"));
		Do("click Shoot");
		Assert.Equal(4, Get<ReloadBullet>("Reload").bulletCount);
		List<KeyValuePair<float, ObjSkeet>> bonus = Watch(1.9f);
		Assert.NotNull(GameObject.Find("Bonus-Alert"));
		Watch(0.2f, bonus);
		Assert.Null(GameObject.Find("Bonus-Alert"));
		Watch(2.8f, bonus);
		Assert.Equal((int)TypeGame.BONUS, Cam.typeGame);
		Watch(0.3f, bonus);
		bonus = bonus.FindAll(b => b.Value.isBonus);
		Assert.Equal(5, bonus.Count);
		AssertGaps(bonus, 0, 1, 1);
		Assert.Equal((int)TypeGame.NORMAL, Cam.typeGame);
		Assert.True(Enabled("Reload"));
	}
}
