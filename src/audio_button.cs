using UnityEngine;
using UnityEngine.UI;

// The music or the sound button: its sprite tells whether that audio is muted.
public class audio_button : MonoBehaviour {
	public Sprite on_sprite;
	public Sprite off_sprite;

	void sprite_swap() {
		GetComponent<Image>().sprite = GameManager1.isMusicMute ? off_sprite : on_sprite;
	}

	void sprite_swap2() {
		GetComponent<Image>().sprite = GameManager1.isSoundMute ? off_sprite : on_sprite;
	}
}
