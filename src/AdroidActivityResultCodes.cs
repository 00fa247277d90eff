/// <summary>
/// Activity result codes with explicit values: OK is -1, CANCELED is 0.
/// </summary>
public enum AdroidActivityResultCodes {

	RESULT_OK = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1,

}
