/// <summary>
/// Achievement kinds, standard or incremental, with explicit codes 0 and 1.
/// </summary>
public enum GPAchievementType {
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}
