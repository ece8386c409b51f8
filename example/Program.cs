// Starts the game screen at a level (1 when none is given), runs its frames at 60 a second and
// prints what the screen shows.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// The level is kept 0-based, so an argument of 3 gives currentLevel 2. An argument that is
		// not a number makes int.Parse throw.
		LoadingController.gameStatus.currentLevel = (args.Length > 0 ? int.Parse(args[0]) : 1) - 1;
		GameScreen.Build();
		Run(6f);
		Print();
		// Find returns only active objects, and the Next button lives inside the stage-clear
		// panel, so this is non-null only when the level was won and the dialog is open.
		GameObject next = GameObject.Find("Button-StageClear_Next");
		if (next != null)
		{
			Debug.Log("== Next pressed");
			next.SendMessage("OnClick");
			Run(6f);
			Print();
		}
	}

	static void Run(float seconds)
	{
		// Six seconds runs 360 frames of 1/60 s each.
		for (int i = 0; i < seconds * 60; i++)
		{
			Host.RunFrame(1f / 60f);
		}
	}

	static void Print()
	{
		GameLevelController level = GameLevelController.Instance;
		GameSizeItem size = LoadingController.gameSize;
		Console.WriteLine("== At " + Time.time.ToString("f1") + " s: level " + (LoadingController.gameStatus.currentLevel + 1)
			+ (size == null ? ", no board" : ", board " + size.columns + "x" + size.rows) + ", table at " + GameObject.Find("BunTable").transform.position
			+ ", status " + LoadingController.gameStatus.playStatus);
		List<string> open = new List<string>();
		foreach (GameObject panel in new[] { level.panelStageClear, level.panelGameOver, level.panelGameMenu, level.panelStepTip })
		{
			// activeSelf is enough here because each panel sits at the root.
			if (panel.activeSelf) open.Add(panel.name);
		}
		Console.WriteLine("Dialogs open: " + (open.Count == 0 ? "none" : string.Join(", ", open)));
		// The star alphas are printed only while the stage-clear dialog is open, since its
		// controller updates them only then.
		Console.WriteLine("Score " + GameObject.Find("Score").GetComponent<UILabel>().text + ", stars " + LoadingController.gameStatus.stars
			+ (level.panelStageClear.activeSelf ? ", lit " + level.firstStar.alpha + " " + level.secondStar.alpha + " " + level.thirdStar.alpha : "")
			+ ", high score on win '" + level.GameWinHighScore.text + "', total '" + PlayerPrefs.GetString(Const.KEY_TOTAL_SCORE, "0") + "'");
		List<string> slots = new List<string>();
		for (int i = 1; i <= 4; i++)
		{
			Transform slot = level.bottomShop.transform.Find("ShopItem" + i);
			// Lock wins over Add: a slot shows its price only when both are hidden.
			slots.Add(slot.name + (slot.Find("Lock").gameObject.activeSelf ? " locked" : slot.Find("Add").gameObject.activeSelf ? " add"
				: " owns " + level.bottomShop.transform.Find("Price" + i).GetComponent<UILabel>().text));
		}
		Console.WriteLine("Tool bar: " + string.Join(", ", slots));
		Console.WriteLine("FPS counter: " + GameObject.Find("FPS").guiText.text);
		// Clearing after printing makes the next Print list only the calls made since this one.
		Console.WriteLine("Android activity: " + string.Join("; ", AndroidJavaObject.calls));
		AndroidJavaObject.calls.Clear();
	}
}
