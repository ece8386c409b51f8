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
		GameLevelController.isFirstStar = false;
		GameLevelController.isSecondStar = false;
		GameLevelController.isThirdStar = false;
		Update();
	}

	void Update() {
		GameLevelController level = GameLevelController.Instance;
		level.firstStar.alpha = GameLevelController.isFirstStar ? 1f : 0f;
		level.secondStar.alpha = GameLevelController.isSecondStar ? 1f : 0f;
		level.thirdStar.alpha = GameLevelController.isThirdStar ? 1f : 0f;
	}
}
