// Tracks whether the home view is current; the exit popup opens only there.
public static class PRIDALINExitPopupInteraction
{
	public static bool IsHomeView { get; private set; }

	public static void HomeViewStarted ()
	{
		IsHomeView = true;
	}

	public static void HomeViewEnded ()
	{
		IsHomeView = false;
	}
}
