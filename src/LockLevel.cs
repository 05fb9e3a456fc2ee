/// <summary>
/// Holds two public static counts: one world and six levels.
/// </summary>
public class LockLevel {
	public static int worlds = 1;
	public static int levels = 6;
}
