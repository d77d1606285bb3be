/*
 * Checks the per-mode high-score table kept in PlayerPrefs: sorted insertion, ties ranked below,
 * the tail dropped and other modes left untouched.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RankingTests
{
	/// <summary>
	/// Each test starts from a reset engine so that scores saved by one test can't leak into the
	/// next.
	/// </summary>
	public RankingTests () { Engine.Reset(); }

	static int[] Stored (GameMode mode)
	{
		int[] scores = new int[Ranking.countPlayer];
		for (int i = 0; i < scores.Length; ++i) scores[i] = PlayerPrefs.GetInt("mode_" + (int)mode + "_score_" + i);
		return scores;
	}

	[Fact]
	public void AddRankingInsertsBelowTheScoresItDoesNotBeat ()
	{
		foreach (int score in new[] { 50, 40, 30, 20 }) Ranking.addRanking(score, GameMode.MODE_LIFE, Ranking.countPlayer);

		// A tied 20 ranks at index 4, past the last slot, so nothing changes; 35 then takes index
		// 2 and pushes 20 out.
		Assert.Equal(4, Ranking.addRanking(20, GameMode.MODE_LIFE, Ranking.countPlayer));
		Assert.Equal(new[] { 50, 40, 30, 20 }, Stored(GameMode.MODE_LIFE));
		Assert.Equal(2, Ranking.addRanking(35, GameMode.MODE_LIFE, Ranking.countPlayer));
		Assert.Equal(new[] { 50, 40, 35, 30 }, Stored(GameMode.MODE_LIFE));
		Assert.Equal(new[] { 0, 0, 0, 0 }, Stored(GameMode.MODE_TIME));
	}
}
