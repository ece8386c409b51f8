/// <summary>
/// Where the game screen stands: loading a level, scrolling the board, in play, offering moves,
/// lost, won, or on its way to the next level or a retry.
/// </summary>
public enum PlayStatus {
	Loading,
	Moving,
	Play,
	Buying,
	Die,
	Failed,
	Clear,
	Next,
	Retry
}
