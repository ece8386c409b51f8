using UnityEngine;

/// <summary>
/// The stars won on each level, kept in PlayerPrefs.
/// </summary>
public class LevelsStore {
	// Keeps the current level's best stars.
	public void SaveGameStar() {
		string key = "level_star_" + (LoadingController.gameStatus.currentLevel + 1);
		if(LoadingController.gameStatus.stars > PlayerPrefs.GetInt(key, 0)) {
			PlayerPrefs.SetInt(key, LoadingController.gameStatus.stars);
		}
	}
}
