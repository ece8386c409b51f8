using UnityEngine;

/// <summary>
/// The stage-clear dialog. Once its show animation stops, it lights its stars one by one as
/// GameLevelController's star effect sets their flags.
/// </summary>
public class DialogStageClearController : MonoBehaviour {
	private static DialogStageClearController instance = null;
	public static DialogStageClearController Instance
	{
		get
		{
			return instance;
		}
	}

	void Awake() {
		instance = this;
	}

	// The dialog opens with its stars dark.
	public void OnDialogAnimationStop() {
		GameLevelController.isFirstStart = false;
		GameLevelController.isSecondStart = false;
		GameLevelController.isThriedStart = false;
		Update();
	}

	void Update() {
		GameLevelController level = GameLevelController.Instance;
		level.firstStar.alpha = GameLevelController.isFirstStart ? 1f : 0f;
		level.secondStar.alpha = GameLevelController.isSecondStart ? 1f : 0f;
		level.thirdStar.alpha = GameLevelController.isThriedStart ? 1f : 0f;
	}
}
