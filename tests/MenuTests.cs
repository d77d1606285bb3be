/*
 * Tests the menu scenes: which scene each button loads, how the chosen mode is stored in
 * PlayerPrefs and shapes the play screen, the end screens, the ranking pages, buying a Saveme, the
 * menu music and Common's screen scaling. Each test drives the game with clicks and loads and
 * reads labels, sprites, buttons and audio by object name.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void MenuButtonsOpenTheirScenesAndQuitEndsThePlayer ()
	{
		Do("click PlayGame");
		Assert.Equal("ModeScene", Application.loadedLevelName);
		Do("click Back", "click Ranking");
		Assert.Equal("RankingScene", Application.loadedLevelName);
		// The ad banner shows on the ranking scene and is hidden again once Back leaves it.
		Assert.True(AdBanner.shown);
		Do("click Back");
		Assert.False(AdBanner.shown);
		Do("click Help");
		Assert.Equal("HelpScene", Application.loadedLevelName);
		Do("click Back", "click Saveme");
		Assert.Equal("SavemeScene", Application.loadedLevelName);
		Do("click Back", "click Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ModeChoiceStoresTheModeAndStartsTheGame ()
	{
		Do("click PlayGame", "click LifeMode");
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
		Assert.Equal("PlayGameScene", Application.loadedLevelName);
		Assert.Equal("", Text("Time - Label"));
		Assert.Equal("0", Text("Label-Coin"));

		Do("click Home", "click PlayGame", "click TimeMode");
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
		// Start shows 60 and the first Update already counts down one.
		Assert.Equal("59", Text("Time - Label"));
		Assert.Equal("", Text("Label-Coin"));
		Assert.False(Get<UISprite>("Sprite (coin)").enabled);
	}

	[Fact]
	public void EndScreensShowTheStoredScoreByMode ()
	{
		PlayerPrefs.SetInt("ScoreEnd", 120);
		PlayerPrefs.SetInt("CoinEnd", 300);
		// No GameMode is set yet here, so the screen uses the life-mode labels with their Score:
		// and Coin: prefixes.
		Do("load GameOverScene");
		Assert.Equal("Score: 120", Text("Score - Label"));
		Assert.Equal("Coin: 300", Text("Coin - Label"));
		Assert.True(Playing("AudioBgmGover", "gameover"));

		PlayerPrefs.SetInt("GameMode", 1);
		Do("load GameOverScene");
		Assert.Equal("120", Text("Score - Label"));
		Assert.Equal("", Text("Coin - Label"));

		Do("load WinScene");
		Assert.Equal("120", Text("Score - Label"));
		Assert.True(Playing("AudioBgmWin", "win"));
	}

	[Fact]
	public void RankingsSwitchBetweenTheModesLists ()
	{
		for (int i = 0; i < 4; ++i) {
			// Life mode stores 50, 40, 30, 20 and time mode 9, 8, 7, 6 in places 0 to 3.
			PlayerPrefs.SetInt("mode_0_score_" + i, 50 - 10 * i);
			PlayerPrefs.SetInt("mode_1_score_" + i, 9 - i);
		}
		Do("click Ranking", "click Pre - Button");
		Assert.Equal(new[] { "50", "40", "30", "20" }, new[] { Text("score0"), Text("score1"), Text("score2"), Text("score3") });
		Assert.True(Get<UISprite>("Sprite (lbl_lifemode)").enabled);
		// The life-mode page is the first, so Pre is disabled there, as Next is on the time-mode
		// page.
		Assert.False(Get<UIButton>("Pre - Button").isEnabled);
		Assert.True(AdBanner.shown);

		Do("click Next - Button");
		Assert.Equal(new[] { "9", "8", "7", "6" }, new[] { Text("score0"), Text("score1"), Text("score2"), Text("score3") });
		Assert.True(Get<UISprite>("Sprite (lbl_timemode)").enabled);
		Assert.False(Get<UISprite>("Sprite (lbl_lifemode)").enabled);
		Assert.False(Get<UIButton>("Next - Button").isEnabled);

		Do("click Pre - Button");
		Assert.Equal("50", Text("score0"));
		Assert.True(Get<UIButton>("Next - Button").isEnabled);
	}

	[Fact]
	public void BuyingSavemeTakesAThousandCoinsWhenThereAreEnough ()
	{
		PlayerPrefs.SetInt("CoinEnd", 1500);
		Do("click Saveme");
		Assert.Equal("1500 Coin", Text("Label - Coin"));
		Assert.Equal("x 0", Text("Label - Count"));

		Do("click Buy");
		Assert.Equal("500 Coin", Text("Label - Coin"));
		Assert.Equal("x 1", Text("Label - Count"));
		// 500 coins are under the price of 1000, so this second Buy changes nothing, as the stored
		// values show.
		Do("click Buy");
		Assert.Equal(500, PlayerPrefs.GetInt("CoinEnd"));
		Assert.Equal(1, PlayerPrefs.GetInt("CountSaveme"));
	}

	[Fact]
	public void MenuMusicPlaysThroughTheMenusUntilTheGameStarts ()
	{
		GameObject menu = GameObject.Find("AudioSourceMenu");
		Do("click PlayGame", "click Back", "click PlayGame");
		// The same menu music object lives on through the menu scenes and is destroyed only once a
		// game starts.
		Assert.Same(menu, GameObject.Find("AudioSourceMenu"));
		Assert.True(Playing("AudioSourceMenu", "menu"));

		Do("click LifeMode");
		Assert.True(menu == null);
		Assert.True(Playing("AudioBgmGamePlay", "bgm"));
	}

	[Fact]
	public void CommonScalesTheDesignScreenAndFindsInactiveObjects ()
	{
		Assert.Equal(2.667f, Common.scaleW, 3);
		Assert.Equal(2.25f, Common.scaleH);
		Assert.Equal(2.25f, Common.scaleA);
		// x and width scale by scaleW, y and height by scaleH: 10 gives 26.667, 30 gives 80, 20
		// gives 45 and 40 gives 90.
		Rect r = Common.convertRect(new Rect(10, 20, 30, 40));
		Assert.Equal(26.667f, r.x, 3);
		Assert.Equal(new[] { 45f, 80f, 90f }, new[] { r.y, r.width, r.height });

		Do("click PlayGame", "click LifeMode");
		// The Saveme label is inactive during play, so GameObject.Find misses it while Common.Find
		// still returns it.
		Assert.Null(GameObject.Find("Saveme - Label"));
		Assert.Equal("Saveme - Label", Common.Find("Saveme - Label", typeof(UILabel)).name);
		Assert.Null(Common.Find("Nothing", typeof(UILabel)));
	}
}
