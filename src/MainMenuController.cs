using UnityEngine;

/// <summary>
/// The game's bridge to the Android activity for toasts, analytics, the coin wall and the ad page.
/// </summary>
public class MainMenuController {
	private static MainMenuController instance = null;

	public static MainMenuController GetInstance() {
		if(null == instance) {
			instance = new MainMenuController();
		}
		return instance;
	}

	private AndroidJavaObject Activity() {
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		return jc.GetStatic<AndroidJavaObject>("currentActivity");
	}

	public void showToast(string text) {
		Activity().Call("showToast", text);
	}

	public void logEvent(string eventName) {
		Activity().Call("logEvent", eventName);
	}

	// Coins that the coin wall has earned and that are not consumed yet.
	public int queryCoin() {
		return Activity().Call<int>("queryCoint");
	}

	public void consumeCoin(int num) {
		Activity().Call("consumeCoint", num);
	}

	public void showAnimPage() {
		Activity().Call("showAnimPage", "");
	}
}
