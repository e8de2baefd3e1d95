using UnityEngine;

// The match's items, read again from PlayerPrefs after a purchase.
public class store_item_controller : MonoBehaviour {
	public int medic_pack_count;
	public int air_strike_count;
	public int rocket_count;

	public void calculate_variable_values() {
		medic_pack_count = PlayerPrefs.GetInt("medic_pack_count");
		air_strike_count = PlayerPrefs.GetInt("air_strike_count");
		rocket_count = PlayerPrefs.GetInt("rocket_count");
	}
}
