using UnityEngine;
using UnityEngine.SceneManagement;

// The loading panel: loads the scene it is given, or the current one again.
public class loading : MonoBehaviour {
	void start_loading(string scene_name) {
		SceneManager.LoadScene(scene_name);
	}

	void start_loading_loaded() {
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
}
