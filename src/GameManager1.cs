using UnityEngine;

// Flags that outlive a scene: they start from the saved settings, the menu sets them, the match and
// its sounds read them.
public class GameManager1 {
	public static bool make_weapon_selection = false;
	public static bool isMusicMute = PlayerPrefs.GetString("Music") == "yes";
	public static bool isSoundMute = PlayerPrefs.GetString("Sound") == "yes";
}
