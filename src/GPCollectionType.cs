/// <summary>
/// Leaderboard scope, global or friends, with implicit values 0 and 1.
/// </summary>
public enum GPCollectionType {

	GLOBAL,
	FRIENDS

}
