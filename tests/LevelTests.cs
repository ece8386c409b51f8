/*
 * Plays whole levels on the fresh game that GameTest sets up: each test builds the screen with
 * StartLevel, then changes moves or goals straight on the LoadingController statics. It advances
 * time with Run at 60 frames a second or with single frames, and reads results from statics,
 * PlayerPrefs, named scene objects and the recorded AndroidJavaObject calls.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void LevelStartSetsCamerasLoadsTheBoardAndScrollsATallOneBeforePlay()
	{
		// A 1080 by 1920 screen; the camera distance and view angle asserted below are the ones
		// expected for this shape.
		Screen.width = 1080;
		Screen.height = 1920;
		StartLevel(2, 10);

		Assert.Equal(-84f, GameObject.Find("Camera-Game-3D").transform.position.z);
		Assert.Equal(68.8f, GameObject.Find("Camera-UI").GetComponent<Camera>().fieldOfView);
		Assert.Equal(7, LoadingController.gameSize.columns);
		Assert.Equal(12, LoadingController.gameSize.rows);
		// Level 2's board is 7 columns by 12 rows, so the table holds 84 pieces.
		Assert.Equal(7 * 12, GameObject.Find("BunTable").transform.childCount);
		Assert.Equal(PlayStatus.Moving, LoadingController.gameStatus.playStatus);
		// Reaching level 2 stores it as the top level and sends both analytics events in this
		// order.
		Assert.Equal(2, PlayerPrefs.GetInt("Current_Top_Level", -1));
		Assert.Equal(new[] { "logEvent(current_top_level_2)", "logEvent(current_level_2)" }, AndroidJavaObject.calls);
		Assert.False(BottonShowTeach.isAnimationOver);

		// Run(3.1f) is 186 frames, enough for the tall board to finish its opening scroll and for
		// play to begin.
		Run(3.1f);
		Assert.Equal(-90f * 3, GameObject.Find("BunTable").transform.position.y);
		Assert.Equal(PlayStatus.Play, LoadingController.gameStatus.playStatus);
		Assert.True(BottonShowTeach.isAnimationOver);
	}

	[Theory]
	[InlineData(1200, 1920, -30.6f, 63.25f)]
	[InlineData(600, 1024, -62f, 66.5f)]
	[InlineData(720, 1184, -42f, 68.8f)]
	[InlineData(480, 800, -52f, 68.4f)]
	[InlineData(640, 960, 0f, 60f)]
	public void ScreenShapeMovesTheGameCamerasAndSetsTheOthersView(int width, int height, float z, float fieldOfView)
	{
		// The last row keeps GameTest's default 640 by 960 screen, where the frame camera stays at
		// z 0; the frame camera's view is 60 for every shape.
		Screen.width = width;
		Screen.height = height;
		StartLevel(1, 10);

		Assert.Equal(z, GameObject.Find("Camera-Game-Frame").transform.position.z);
		Assert.Equal(60f, GameObject.Find("Camera-Game-Frame").GetComponent<Camera>().fieldOfView);
		Assert.Equal(fieldOfView, GameObject.Find("Camera-UIRoot3D-Front").GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void StageClearShowsTheDialogLightsStarsKeepsScoresAndGoesOnToTheNextLevel()
	{
		StartLevel(1, 10);
		// A stored total of 1000 plus this level's 500 gives the uploaded 1500, while the level's
		// 500 alone becomes the top score.
		PlayerPrefs.SetString(Const.KEY_TOTAL_SCORE, "1000");
		LoadingController.gameStatus.totalScore = 500;
		// Filling the only goal up to its Total of 5 clears the stage on the next frame.
		LoadingController.gameTarget.List[0].Rest = 5;
		Host.RunFrame(1f / 60f);

		Assert.True(Level.panelStageClear.activeSelf);
		Assert.Equal(PlayStatus.Clear, LoadingController.gameStatus.playStatus);
		Assert.Equal(0f, Level.firstStar.alpha);
		// Stars light one at a time: after 102 frames only the first, after 162 all three, the
		// count for 10 of 20 moves left.
		Run(1.7f);
		Assert.Equal(new[] { 1f, 0f, 0f }, new[] { Level.firstStar.alpha, Level.secondStar.alpha, Level.thirdStar.alpha });
		Run(1f);
		Assert.Equal(new[] { 1f, 1f, 1f }, new[] { Level.firstStar.alpha, Level.secondStar.alpha, Level.thirdStar.alpha });
		Assert.Equal("500", PlayerPrefs.GetString(Const.KEY_TOP_SCORE, "0"));
		Assert.Equal("500", Level.GameWinHighScore.text);
		Assert.Contains("uploadTotalScore(1500)", AndroidJavaObject.calls);

		// Next stores three stars for level 1 and moves on to level index 1, whose board has 12
		// rows.
		GameObject.Find("Button-StageClear_Next").SendMessage("OnClick");
		Run(0.3f);
		Assert.False(Level.panelStageClear.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("level_star_1", 0));
		Assert.Equal(1, LoadingController.gameStatus.currentLevel);
		Assert.Equal(12, LoadingController.gameSize.rows);
	}

	[Fact]
	public void StarsComeFromTheMovesLeft()
	{
		GameLevelController level = new GameObject("GameLevel").AddComponent<GameLevelController>();
		LoadingController.gameTarget.Total = 20;
		// With 20 moves in all, 0 or 3 left give one star, 4 or 9 give two and 10 gives three.
		int[] stars = System.Array.ConvertAll(new[] { 0, 3, 4, 9, 10 }, rest =>
		{
			LoadingController.gameTarget.Rest = rest;
			level.SetGameStars();
			return LoadingController.gameStatus.stars;
		});
		Assert.Equal(new[] { 1, 1, 2, 2, 3 }, stars);
	}

	[Fact]
	public void OutOfMovesBuysThreeMovesOnceThenTheGameIsOver()
	{
		// 150 coins drop to 50 on one purchase, which adds three moves to both Total and Rest.
		new CoinDbo().AddCoin(150);
		StartLevel(1, 1);
		LoadingController.gameStatus.totalScore = 300;
		LoadingController.gameTarget.Rest = 0;
		Host.RunFrame(1f / 60f);

		Assert.True(Level.panelStepTip.activeSelf);
		Assert.Equal(PlayStatus.Buying, LoadingController.gameStatus.playStatus);
		Level.gameObject.SendMessage("OnBuyStep");
		Assert.Equal(50, new CoinDbo().CoinNum());
		Assert.Equal(23, LoadingController.gameTarget.Total);
		Assert.Equal(3, LoadingController.gameTarget.Rest);
		Assert.Equal(PlayStatus.Play, LoadingController.gameStatus.playStatus);

		// Back at 150 coins the offer does not return: the second time moves run out the level
		// fails and no coins are spent.
		new CoinDbo().AddCoin(100);
		LoadingController.gameTarget.Rest = 0;
		Run(0.1f);
		Assert.Equal(PlayStatus.Failed, LoadingController.gameStatus.playStatus);
		Assert.True(Level.panelGameOver.activeSelf);
		// The game-over dialog and high score both show the level's 300 points, and the game is
		// counted once.
		Assert.Equal("300", Text(Level.panelGameOver.transform.Find("DialogBox").gameObject, "TotalStarNumber"));
		Assert.Equal("300", Level.GameOverHighScore.text);
		Assert.Equal(1, LoadingController.currentGameCount);
		Assert.Equal(150, new CoinDbo().CoinNum());
	}

	[Fact]
	public void AfterABuyTheNextLevelOffersExtraMovesAgainAndShowsTheDialog()
	{
		new CoinDbo().AddCoin(200);
		StartLevel(1, 1);
		LoadingController.gameTarget.Rest = 0;
		Host.RunFrame(1f / 60f);
		Level.gameObject.SendMessage("OnBuyStep");
		LoadingController.gameTarget.List[0].Rest = 5;
		Host.RunFrame(1f / 60f);
		GameObject.Find("Button-StageClear_Next").SendMessage("OnClick");
		// Emptying the goal again keeps level 2 from clearing at once; Run(3.5f) waits through its
		// opening scroll into play.
		LoadingController.gameTarget.List[0].Rest = 0;
		Run(3.5f);

		LoadingController.gameTarget.Rest = 0;
		Host.RunFrame(1f / 60f);
		Assert.Equal(PlayStatus.Buying, LoadingController.gameStatus.playStatus);
		// On reopening, the dialog's ShowDialogs animation plays forward at speed 1.
		Assert.Equal(1f, Level.panelStepTip.GetComponent<Animation>()["ShowDialogs"].speed);
	}

	[Fact]
	public void ExtraMovesAreRefusedWithTooFewCoins()
	{
		// With 99 coins running out of moves skips the offer panel and fails the level.
		new CoinDbo().AddCoin(99);
		StartLevel(1, 1);
		LoadingController.gameTarget.Rest = 0;
		Run(0.1f);
		Assert.False(Level.panelStepTip.activeSelf);
		Assert.Equal(PlayStatus.Failed, LoadingController.gameStatus.playStatus);

		// Calling OnBuyStep anyway moves the status on to Die and takes no coins.
		Level.OnBuyStep();
		Assert.Equal(PlayStatus.Die, LoadingController.gameStatus.playStatus);
		Assert.Equal(99, new CoinDbo().CoinNum());
	}

	[Fact]
	public void PauseMenuOpensOnEscapeOrMenuInPlayWithTheHighScore()
	{
		StartLevel(1, 10);
		PlayerPrefs.SetString(Const.KEY_TOP_SCORE, "900");
		// Escape in play opens the pause menu with the stored top score and counts a pause; Menu
		// does the same, but in Buying status Escape is ignored.
		Host.Press(KeyCode.Escape);
		Host.RunFrame(1f / 60f);

		Assert.True(Level.panelGameMenu.activeSelf);
		Assert.Equal("900", Level.PauseHighScore.text);
		Assert.Equal(1, LoadingController.currentGameStopCount);
		Assert.Contains("showAnimPage()", AndroidJavaObject.calls);
		Host.Press(KeyCode.Menu);
		Host.RunFrame(1f / 60f);
		Assert.Equal(2, LoadingController.currentGameStopCount);

		LoadingController.gameStatus.playStatus = PlayStatus.Buying;
		Host.Press(KeyCode.Escape);
		Host.RunFrame(1f / 60f);
		Assert.Equal(2, LoadingController.currentGameStopCount);
	}

	[Fact]
	public void AnAdShowsOnEveryThirdGameAndEveryThirdPause()
	{
		// The pause count starts at 1, so the first pause brings it to 2 with no ad and the second
		// to 3, which shows one.
		LoadingController.currentGameStopCount = 1;
		StartLevel(1, 10);
		Host.Press(KeyCode.Escape);
		Run(1.1f);
		Assert.DoesNotContain("showTableScreen()", AndroidJavaObject.calls);
		Host.Press(KeyCode.Escape);
		Run(1.1f);
		Assert.Single(AndroidJavaObject.calls.FindAll(call => call == "showTableScreen()"));

		// With the game count at 2 and no goals left the level ends, and a second ad appears
		// within 246 frames.
		LoadingController.currentGameCount = 2;
		LoadingController.gameTarget.List.Clear();
		Run(4.1f);
		Assert.Equal(2, AndroidJavaObject.calls.FindAll(call => call == "showTableScreen()").Count);
	}

	[Fact]
	public void CoinsFromThePhoneAreCreditedOnceASecond()
	{
		// The phone reports 30 coins; by frame 123 they are credited and consumed, and 60 frames
		// later another 30 arrive.
		AndroidJavaObject.answers["queryCoint"] = 30;
		StartLevel(1, 10);
		Run(2.05f);
		Assert.Equal(30, new CoinDbo().CoinNum());
		Assert.Contains("consumeCoint(30)", AndroidJavaObject.calls);
		Run(1f);
		Assert.Equal(60, new CoinDbo().CoinNum());
	}

	[Fact]
	public void QuitAndRetryAskForTheirScenes()
	{
		StartLevel(1, 10);
		// QuitGame sets Retry and loads the Loading scene aiming back at the level scene; the
		// save-and-quit messages aim at LevelMain and Levels, the second also storing the two
		// stars and turning game_tips to "false".
		Level.gameObject.SendMessage("QuitGame");
		Host.RunFrame(1f / 60f);
		Assert.Equal(PlayStatus.Retry, LoadingController.gameStatus.playStatus);
		Assert.Equal("EasyClixClassic", LoadingController.targetSceneName);
		Assert.Equal("Loading", Application.loadedLevelName);

		Level.gameObject.SendMessage("SaveAndQuitGameWithPlaying");
		Assert.Equal("LevelMain", LoadingController.targetSceneName);

		LoadingController.gameStatus.stars = 2;
		Level.gameObject.SendMessage("SaveAndQuitGameStageClear");
		Host.RunFrame(1f / 60f);
		Assert.Equal("Levels", LoadingController.targetSceneName);
		Assert.Equal(2, PlayerPrefs.GetInt("level_star_1", 0));
		Assert.Equal("false", PlayerPrefs.GetString("game_tips", ""));
	}
}
