/// <summary>
/// Achievement visibility states, pinned to explicit integer codes 0 through 2.
/// </summary>
public enum GPAchievementState {
	STATE_UNLOCKED = 0,
			STATE_REVEALED = 1,
			STATE_HIDDEN = 2
}
