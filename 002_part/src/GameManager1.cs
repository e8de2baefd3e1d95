// Flags that outlive a scene: the menu sets them, the match and its sounds read them.
public class GameManager1 {
	public static bool make_weapon_selection = false;
	public static bool isMusicMute = false;
	public static bool isSoundMute = false;
}
