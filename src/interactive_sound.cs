using UnityEngine;

// The button click and the voice lines, silent while the sound is muted.
public class interactive_sound : MonoBehaviour {
	public AudioClip click;
	public AudioClip mission_accomplished;
	public AudioClip generic_mission_fail;

	void play(AudioClip clip) {
		if (!GameManager1.isSoundMute) {
			GetComponent<AudioSource>().PlayOneShot(clip);
		}
	}

	public void Click() {
		play(click);
	}

	public void play_mission_accomplished() {
		play(mission_accomplished);
	}

	public void play_generic_mission_fail() {
		play(generic_mission_fail);
	}
}
