// Placeholder addresses: the game's own are not known.
public class links {
	public static string rate_us_link = "https://example.com/rate";
	public static string more_games_link = "https://example.com/more_games";
	public static string more_games_link1 = "https://example.com/more_games1";
	public static string privacy_link = "https://example.com/privacy";
	public static string fb_link = "https://example.com/fb";
}
