/// <summary>
/// Win signal that Controlls reads and clears to show the level-complete bar.
/// </summary>
public class Temp {
	public static bool youWin;
}
