public class BumbleUtilities {
	static System.Random random = new System.Random ();

	/// <summary>
	/// A fair coin flip.
	/// </summary>
	public static bool RandomBoolean () {
		return random.Next (2) == 0;
	}
}
