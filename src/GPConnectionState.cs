/// <summary>
/// Connection states with implicit values 0 to 3 in declared order.
/// </summary>
public enum GPConnectionState {

	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED

}
