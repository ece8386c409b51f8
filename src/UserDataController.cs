using UnityEngine;

/// <summary>
/// The score and stars of the game in play, and the label that shows the score.
/// </summary>
public class UserDataController : MonoBehaviour {
	private static UserDataController instance = null;
	public static UserDataController Instance
	{
		get
		{
			return instance;
		}
	}

	public UILabel scoreLabel;

	void Awake() {
		instance = this;
	}

	public void BeginNewGame() {
		LoadingController.gameStatus.totalScore = 0;
		LoadingController.gameStatus.stars = 0;
		UpdateScoreInfo();
	}

	public void UpdateScoreInfo() {
		scoreLabel.text = LoadingController.gameStatus.totalScore.ToString();
	}

	public void SaveGameStar() {
		new LevelsStore().SaveGameStar();
	}
}
