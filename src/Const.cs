/// <summary>
/// PlayerPrefs keys, the board's screen size and the Android activity's method names.
/// </summary>
public class Const {
	public const string KEY_TOP_SCORE = "top_score";
	public const string KEY_TOTAL_SCORE = "total_score";
	// Rows of the board that fit on the screen.
	public const int SCREEN_ROWS_COUNT = 9;
	public const string ANDROID_CALL_GOOGLE_PLUS_TotalScore = "uploadTotalScore";
	public const string ANDROID_CALL_GOOGLE_PLUS_TotalHighScore = "uploadTotalHighScore";
	public const string ANDROID_CALL_GOOGLE_PLUS_RANK = "showRank";
}
