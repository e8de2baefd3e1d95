using UnityEngine;

public class Share : MonoBehaviour {
	// Hands the share text to the platform as a mail.
	public void share_game() {
		string text = "Play this game: " + links.rate_us_link;
		Application.OpenURL("mailto:?subject=" + System.Uri.EscapeDataString("A game for you") + "&body=" + System.Uri.EscapeDataString(text));
	}
}
