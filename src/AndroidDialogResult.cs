/// <summary>
/// Values are implicit from zero, so inserting a member renumbers those after it.
/// </summary>
public enum AndroidDialogResult
{

	YES,
	NO,
	//Rate Us dialoge response codes
	RATED,
	REMIND,
	DECLINED,

	CLOSED
}
