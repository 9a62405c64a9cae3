/// <summary>
/// What the menu hands the Play scene: the two names and flags, the mode (1 for two players), and
/// whose turn it is.
/// </summary>
public class Global {
	public static string name1;
	public static string name2;
	public static int p1;
	public static int p2;
	public static int mode;
	public static bool mnum;
	public static bool player1;
}
