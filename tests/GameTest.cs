using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: an empty scene and preferences, and the statics at their start.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		LoadingController.gameStatus = new GameStatus();
		LoadingController.gameTarget = new GameTarget();
		LoadingController.currentGameCount = 0;
		LoadingController.currentGameStopCount = 0;
		BottonShowTeach.isItm1 = BottonShowTeach.isItm2 = BottonShowTeach.isItm3 = BottonShowTeach.isItm4 = false;
		Screen.width = 640;
		Screen.height = 960;
	}

	protected static GameLevelController Level
	{
		get { return GameLevelController.Instance; }
	}

	protected static void Run(float seconds)
	{
		for (int i = 0; i < seconds * 60; i++)
		{
			Host.RunFrame(1f / 60f);
		}
	}

	// The game screen at a level, in play with one goal open and the moves given.
	protected static void StartLevel(int level, int moves)
	{
		LoadingController.gameStatus.currentLevel = level - 1;
		LoadingController.gameTarget.Total = 20;
		LoadingController.gameTarget.Rest = moves;
		LoadingController.gameTarget.List.Add(new TargetValue { Total = 5, Rest = 0 });
		GameScreen.Build();
		Host.RunFrame(1f / 60f);
	}

	protected static string Text(GameObject parent, string child)
	{
		return parent.transform.Find(child).GetComponent<UILabel>().text;
	}
}
