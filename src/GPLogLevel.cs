/// <summary>
/// Log levels ordered VERBOSE through ERROR, with implicit values 0 to 3.
/// </summary>
public enum GPLogLevel {

	    VERBOSE, 
		INFO, 
		WARNING, 
		ERROR
}
