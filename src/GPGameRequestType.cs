/// <summary>
/// Game request kinds with explicit codes 1 and 2, and no zero member.
/// </summary>
public enum GPGameRequestType {

	TYPE_GIFT   = 1,
	TYPE_WISH   = 2
	
	
}
