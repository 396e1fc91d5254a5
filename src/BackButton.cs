/// <summary>
/// Flags for the back button: which dialog or screen is open. Other scripts set them.
/// </summary>
public class BackButton
{
	public static bool confirmationBox;
	public static bool mainMenuSettings;
	public static bool endScreenSettings;
	public static bool endScreenHighScorePopUpBox;
	public static bool tutorialStore;
}
