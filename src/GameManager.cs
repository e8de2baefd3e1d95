/*
 * Tracks enemy losses and wave completion, decides whether the level is won or lost, and starts
 * the end sequence once. Awake reads this level's humvee and helicopter targets from the tagged
 * spawner, and Start resets the shared static counters. After the waves finish, Update declares a
 * win once no soldiers remain and both vehicle targets are met. Losses come in through player_dead
 * or game_lost_called.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	[HideInInspector] public bool is_game_status;
	public static int humvee_destroyed = 0;
	public static int heli_destroyed = 0;
	public static int soldier_killed = 0;
	public static bool waves_completed = false;

	public static int level_no = 0;
	public static int weapon_upgrade_no = 0;
	private int counter = 0;
	private bool is_game_end = false;
	
	private int max_humvee = 0;
	private int max_heli = 0;
	private bool game_end_called = false;
	
	private void Awake()
	{
		enemy_spawner the_spawner = GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>();
		// level_no must be a valid index into the spawner's per-level arrays.
		max_humvee = the_spawner.number_of_humvees[level_no];
		max_heli = the_spawner.number_of_helis[level_no];
	}
	
	void Start () {
		humvee_destroyed = 0;
		heli_destroyed = 0;
		soldier_killed = 0;
		waves_completed = false;
		is_game_end = false;
	}
	
	void Update () {
		if(is_game_end == true)
		{
			return;
		}
		
		if(waves_completed == true)
		{
			if(is_game_end == true)
			{
				return;
			}
			counter++;
			// Once waves are complete, the soldier search runs only every sixth frame.
			if(counter >= 6)
			{
				counter = 0;
				GameObject[] soldier = GameObject.FindGameObjectsWithTag("enemy_soldier");
				if(soldier.Length <= 0)
				{
					if(humvee_destroyed >= max_humvee && heli_destroyed >= max_heli && waves_completed == true)
					{
						is_game_end = true;
						is_game_status = true;
						call_game_end();
					}
				}
			}
		}
	}
	
	
	
	public void call_game_end()
	{
		// Only the first call plays a sound and schedules the end message; later calls do nothing.
		if(game_end_called == false)
		{
			game_end_called = true;
			Invoke("send_msg_for_game_end", 0.4f);
			if(is_game_status == true)
			{
				if(GameObject.FindGameObjectWithTag("interactive_sound") != null)
				{
					GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_mission_accomplished");
				}
			}
			else 
			{
				if(GameObject.FindGameObjectWithTag("interactive_sound") != null)
				{
					GameObject.FindGameObjectWithTag("interactive_sound").SendMessage("play_generic_mission_fail");
				}
			}
		}
	}
	
	public void send_msg_for_game_end()
	{
		// Every component on this object with a game_is_ended method receives the result.
		gameObject.SendMessage("game_is_ended",is_game_status);
	}
	
	public void player_dead()
	{
		is_game_status = false;
		call_game_end();
	}
	public bool is_game_ended()
	{
		return game_end_called;
	}
	
	public void game_lost_called()
	{
		is_game_status = false;
		call_game_end();
	}
}
