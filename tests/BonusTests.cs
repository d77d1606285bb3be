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
		Assert.Equal("" + 10 * normals.Length, Text("Label-Score"));
		Assert.Equal("50", Text("Label-Coin"));
		Assert.Equal((int)TypeGame.BONUS, Cam.typeGame);
		Assert.NotNull(GameObject.Find("Bonus-Alert"));
		Do("wait 1");
		Assert.Equal("PlayGameScene", Application.loadedLevelName);
	}
}
