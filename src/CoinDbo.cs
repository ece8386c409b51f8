using UnityEngine;

/// <summary>
/// The player's coins and tool counts, kept in PlayerPrefs.
/// </summary>
public class CoinDbo {
	public const string KEY_TOOL_BOMB = "tool_bomb";
	public const string KEY_TOOL_THUNDER = "tool_thunder";
	public const string KEY_TOOL_BALLOON = "tool_balloon";
	public const string KEY_TOOL_BULLDOZER = "tool_bulldozer";
	private const string KEY_COIN = "coin";

	public int CoinNum() {
		return PlayerPrefs.GetInt(KEY_COIN, 0);
	}

	public void AddCoin(int num) {
		PlayerPrefs.SetInt(KEY_COIN, CoinNum() + num);
	}

	// With too few coins nothing is taken and the answer is false.
	public bool ConsumeCoin(int num) {
		if(CoinNum() < num) {
			return false;
		}
		PlayerPrefs.SetInt(KEY_COIN, CoinNum() - num);
		return true;
	}

	public int GetToolNumByName(string key) {
		return PlayerPrefs.GetInt(key, 0);
	}
}
