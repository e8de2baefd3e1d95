/// <summary>
/// Records whether the match has ended; game_end_panels sets it true.
/// </summary>
public class game_data {
	public static bool is_game_end = false;
}
