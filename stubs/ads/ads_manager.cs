// A plain stand-in for the ad and billing service, which is not rebuilt: it logs each ad asked for,
// and the remove-ads purchase always answers unpaid, so ads stay.
using UnityEngine;

public class ads_manager : MonoBehaviour {
	void start_ad() {
		Debug.Log("ad shown");
	}

	void start_ad_dev() {
		Debug.Log("dev ad shown");
	}

	void buy_remove_ads() {
		Debug.Log("remove ads: unpaid, ads stay");
	}
}
