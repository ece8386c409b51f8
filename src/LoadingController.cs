using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The loading scene's controller; its statics carry the game's state from scene to scene.
/// </summary>
public class LoadingController : MonoBehaviour {
	public static GameStatus gameStatus = new GameStatus();
	// The board play sets the moves and goals; a level starts with none.
	public static GameTarget gameTarget = new GameTarget();
	public static GameSizeItem gameSize;
	public static int currentGameCount;
	public static int currentGameStopCount;
	public static bool isTargetBarShow;
	public static int runningBunCount;
	public static int curRowIndex;
	public static float bunHeight;
	public static string targetSceneName;
}

public class GameStatus {
	// 0-based: level 1 is 0.
	public int currentLevel;
	public int totalLevel;
	public PlayStatus playStatus;
	public int stars;
	public ulong totalScore;
}

public class GameTarget {
	// Moves: Total for the level, Rest still left.
	public int Total;
	public int Rest;
	public List<TargetValue> List = new List<TargetValue>();
}
