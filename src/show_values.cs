using UnityEngine;
using UnityEngine.UI;

// Writes the stored count named by key into its Text.
public class show_values : MonoBehaviour {
	public string key;

	void OnEnable() {
		show();
	}

	public void show() {
		GetComponent<Text>().text = PlayerPrefs.GetInt(key).ToString();
	}
}
