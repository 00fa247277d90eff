/// <summary>
/// Leaderboard time windows declared in reverse order, so ALL_TIME is 2.
/// </summary>
public enum GPBoardTimeSpan {

	ALL_TIME  = 2,
	WEEK  = 1,
	TODAY  = 0

}
