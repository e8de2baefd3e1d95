/*
 * Holds the gun's rocket count, reread from PlayerPrefs by update_rocket.
 */
using UnityEngine;

public class rocket_launcher : MonoBehaviour {
	public int rocket_count;

	void update_rocket() {
		rocket_count = PlayerPrefs.GetInt("rocket_count");
	}
}
