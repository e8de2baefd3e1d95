/*
 * Sets mission lock icons from the stored unlocked-level count every time the object is enabled.
 * Missions up to the last unlocked one show as open.
 */
using UnityEngine;

public class mission_sel_locking : MonoBehaviour {

	public GameObject[] mission_locked;
	public GameObject[] mission_unlocked;	
	
	int levels_unlocked = 1;
	
	public static int levels_in_mission=30;
	
	void OnEnable () {
	
	levels_unlocked=PlayerPrefs.GetInt("levels_unlocked");
	
	// Integer division: 45 unlocked levels give mission 1, so missions 0 and 1 show as open.
	int last_unlocked_mission = levels_unlocked/levels_in_mission;
	
	
	// Both arrays need at least three entries.
	for(int i=0;i<3;i++)
	{
		if(i<=last_unlocked_mission){
			
				mission_unlocked[i].SetActive(true);
				mission_locked[i].SetActive(false);
			
		}else{
			
				mission_unlocked[i].SetActive(false);
			    mission_locked[i].SetActive(true);		
			}
	}
		
	Camera.main.SendMessage("Click");
	}
	
}
