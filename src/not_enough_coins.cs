using UnityEngine;

// The not-enough-coins panel: back returns to the panel that opened it, if one did.
public class not_enough_coins : MonoBehaviour {
	GameObject prev_panel;

	public void set_prev_panel(GameObject panel) {
		prev_panel = panel;
	}

	public void back_pressed() {
		gameObject.SetActive(false);
		if (prev_panel != null) {
			prev_panel.SetActive(true);
		}
		prev_panel = null;
	}
}
