using UnityEngine;
using System;

public enum ScreenAspectRatio {
	AR_Unknown,
	AR_3_2_480x320_960x640,
	AR_4_3_640x480_1024x768,
	AR_5_3_800x480,
	AR_5_4_1280x1024,
	AR_16_9_854x480_960x540_1280x720_1920x1080_1024x576,
	AR_16_9_1024x600,
	AR_16_10_1920x1200,
	AR_3_2_1184x720
}

/// <summary>
/// The screen's shape, and clicks on the game screen's buttons.
/// </summary>
public class SyvolinHelper {
	// Long side over short side of each shape, in the order of ScreenAspectRatio after AR_Unknown.
	private static float[] ratios = { 3f / 2f, 4f / 3f, 5f / 3f, 5f / 4f, 16f / 9f, 1024f / 600f, 16f / 10f, 1184f / 720f };

	public static ScreenAspectRatio GetScreenAspectRatio() {
		float ratio = (float)Math.Max(Screen.width, Screen.height) / Math.Min(Screen.width, Screen.height);
		for(int i = 0; i < ratios.Length; i++) {
			if(Math.Abs(ratio - ratios[i]) < 0.01f) {
				return (ScreenAspectRatio)(i + 1);
			}
		}
		return ScreenAspectRatio.AR_Unknown;
	}

	// Clicks the named button as a touch would; a hidden button is not found and nothing happens.
	public static void CallAnimationOnClickWithUIButton(string buttonName) {
		GameObject button = GameObject.Find(buttonName);
		if(null != button) {
			button.SendMessage("OnClick");
		}
	}
}
