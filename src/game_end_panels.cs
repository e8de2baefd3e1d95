using UnityEngine;

// Beside GameManager: takes its game_is_ended report and shows the win or the lose panel.
public class game_end_panels : MonoBehaviour {
	public GameObject win_panel;
	public GameObject lose_panel;

	void game_is_ended(bool won) {
		game_data.is_game_end = true;
		(won ? win_panel : lose_panel).SetActive(true);
	}
}
