/// <summary>
/// The input flags for each player: PlayerController writes indices 0-19 and the limb controllers
/// read them. One array per player, shared by every reader.
/// </summary>
public class Constants {
	public static int[] PlayerInputArray = new int[20];
	public static int[] Player2InputArray = new int[20];
}
