/*
 * Runs the main menu scene by showing and hiding panels in response to button handlers. Awake
 * seeds default PlayerPrefs values, and Start restores the mute flags and chooses whether to open
 * on the main menu or straight on weapon selection. Most handlers swap which panels are active,
 * notify the banner, the camera's "Click" receiver and the optional ads object, and persist
 * settings to PlayerPrefs. Choosing a mission and then a level combines both into
 * GameManager.level_no before loading the gameplay scene. The exit path reads the stored
 * "yes_no_rate_us" value to decide between a rate prompt, the rate panel and quitting.
 */
using UnityEngine;
public class main_menu_1 : MonoBehaviour
{
	public GameObject banner;
	bool isMusicMute;
	bool isSoundMute;
	/// <summary>
	/// Set by mission_btn_pressed and read by level_btn_pressed to offset the level number. Being
	/// static, it keeps its value across scene loads.
	/// </summary>
	public static int mission_no=0;
	
	
	public GameObject level_selection_panel;
	public GameObject setting_menu_panel;
	public GameObject main_menu_panel;
	public GameObject mission_selection_panel;
	public GameObject Weapon_Selection;
	public  GameObject rate_us_panel;
	public  GameObject adv_panel;
	public  GameObject header_panel;
	public  GameObject store_panel;
	public  GameObject store_penel_play;
	public  GameObject nec_panel;
	public  GameObject loading_panel;
	public  GameObject weapons_upgrade_panel;
	public  GameObject close_btn;
	
	
	int levels_unlocked = 1;
	
	
	int level_no;
	
	GameObject ads_obj;
	
	public GameObject[] anim;
	
	/// <summary>
	/// Limits the want_to_rate prompt to the first qualifying exit_rate call on this instance.
	/// </summary>
	bool once;
	
	void Awake()
	{
		// Awake runs before this object's Start, so the default counters are written before Start
		// reads any prefs.
		set_player_prefs ();
		game_data.is_game_end = false;
	}


	// Use this for initialization
	void Start()
	{
		// A stored "yes" means muted. Any other value, or a missing key, counts as unmuted.
		if (PlayerPrefs.GetString ("Music") == "yes") {
				
			isMusicMute=true;
				
			}else {
				isMusicMute=false;
			}
			
			if (PlayerPrefs.GetString ("Sound") == "yes") {
				
				isSoundMute=true;
			}else {
				
				isSoundMute=false;
			}
		
		
		// First run starts with one level unlocked; mission_sel_locking reads this key to lock
		// missions.
		if(!PlayerPrefs.HasKey("levels_unlocked"))
		{
			PlayerPrefs.SetInt("levels_unlocked",1);
		}
		// 1 shows the rate panel on exit, 0 quits directly, and -1 shows want_to_rate first (see
		// exit_rate).
		if (!PlayerPrefs.HasKey ("yes_no_rate_us")) {
				
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
				
			}
		
		levels_unlocked=PlayerPrefs.GetInt("levels_unlocked");
		
		if(GameObject.FindGameObjectWithTag("ads_obj") != null)
		{
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		
		// A static request from elsewhere to open on weapon selection. It is cleared here so the
		// next load shows the normal main menu.
		if(GameManager1.make_weapon_selection)
		{
		    GameManager1.make_weapon_selection=false;	
		    main_menu_panel.SetActive(false);
		    close_btn.SetActive(false);	
			
			if (read_date.dev_release)
			{
			show_ads_dev();
			}
				
			Weapon_Selection.SetActive(true) ;
		}else{
			
			adv_panel.SetActive(true);
			
		}
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		banner.SetActive (true);
		 
	}

	/// <summary>
	/// Writes only keys that are missing, so existing progress is kept. A fresh install gets 10
	/// coins, 4 air strikes, 2 medic packs and 2 rockets.
	/// </summary>
	void set_player_prefs()
	{
		if(!PlayerPrefs.HasKey("total_coins"))
		{
			PlayerPrefs.SetInt("total_coins",10);
		}
		
		 if(!PlayerPrefs.HasKey("air_strike_count"))
		{
			PlayerPrefs.SetInt("air_strike_count",4);
		}
		
		 if(!PlayerPrefs.HasKey("medic_pack_count"))
		{
			PlayerPrefs.SetInt("medic_pack_count",2);
		}
		
		 if(!PlayerPrefs.HasKey("rocket_count"))
		{
			PlayerPrefs.SetInt("rocket_count",2);
		}
			if(!PlayerPrefs.HasKey("rate_us_pressed"))
		{
			PlayerPrefs.SetInt("rate_us_pressed",0);
		}
		
	}

    public  void play_btn_presssed()
	{
		main_menu_panel.SetActive(false);
		close_btn.SetActive(false);
		adv_panel.SetActive(false);
		mission_selection_panel.SetActive(true); 
		header_panel.SetActive(true);
		// Uses SendMessage's default RequireReceiver, so Unity logs an error if nothing on the
		// main camera handles "Click".
		Camera.main.SendMessage("Click");
		if (anim.Length > 0) {
			foreach (GameObject  item in anim) {
				item.SetActive (false);
			}
		}
		// DontRequireReceiver keeps this silent when the banner has no screen_change handler.
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);

	}
	
	public  void setting_btn_pressed()
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		main_menu_panel.SetActive(false);
		close_btn.SetActive(false);
		
		if (read_date.dev_release)
		{
		 show_ads_dev();
		}
		
		setting_menu_panel.SetActive(true);
		Camera.main.SendMessage("Click");
		if (anim.Length > 0) {
			foreach (GameObject  item in anim) {
				item.SetActive (false);
			}
		}
	}
	public  void exit()
	{
		
		if (read_date.dev_release)
		{
		show_ads_dev();
		}
		
		rate_us_panel.SetActive(true);
		Camera.main.SendMessage("Click");
	}	
	
	public void rate_us_btn_pressed()
	{
		Application.OpenURL (links.rate_us_link);	
		Camera.main.SendMessage("Click");
	}
	
	public void more_game_pressed()
	{
		Application.OpenURL (links.more_games_link);	
		Camera.main.SendMessage("Click");
	}
	
	public  void mission_btn_pressed(int mission_no_pressed)
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		// The button supplies a zero-based mission index, which level_btn_pressed uses as an
		// offset.
		mission_no = mission_no_pressed;
		
		mission_selection_panel.SetActive(false);
		level_selection_panel.SetActive(true);
		
		Camera.main.SendMessage("Click");
	}
	
	public  void back_of_mission_pressed()
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		main_menu_panel.SetActive(true);
		
		close_btn.SetActive(true);
		adv_panel.SetActive(true);
		
		mission_selection_panel.SetActive(false); 
		Camera.main.SendMessage("Click");
	}

	public void level_btn_pressed(int level_no_pressed)
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		
		level_no = level_no_pressed; 
		
		// Converts a per-mission level to a global number. For example, mission 1 and level 5 give
		// 5 + 1*30 = 35.
		level_no = level_no + (mission_no*mission_sel_locking.levels_in_mission);
		
		GameManager.level_no = level_no;
		
		level_selection_panel.SetActive(false);
		
		if (read_date.dev_release)
		{
		 show_ads_dev();
		}
		
		loading_panel.SetActive(true);
		// The loading panel is handed the scene name to load once GameManager.level_no has been
		// set.
		loading_panel.SendMessage ("start_loading", "assult_scene");
		
		Camera.main.SendMessage("Click");
	}
	
	public  void back_of_level_selection_pressed()
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		level_selection_panel.SetActive(false);
		
		mission_selection_panel.SetActive(true);
		
		Camera.main.SendMessage("Click");
	}

	/// <summary>
	/// Toggles the local flag, the stored pref and GameManager1's static flag together, then asks
	/// the button to swap its sprite.
	/// </summary>
	public void music_clicked(GameObject button_clicked)
	{
		if(!isMusicMute)
		{
				Camera.main.SendMessage("Click");
				isMusicMute=true;
				
			    PlayerPrefs.SetString ("Music", "yes");
			    GameManager1.isMusicMute=true;
			
		}else{
				Camera.main.SendMessage("Click");
			  isMusicMute=false;
			
			  PlayerPrefs.SetString ("Music", "no");
		      GameManager1.isMusicMute=false;
		}
	   
	   button_clicked.SendMessage ("sprite_swap");
	}

	public void sound_clicked(GameObject sound_btnClicked)
	{
		if(!isSoundMute)
		{
				Camera.main.SendMessage("Click");
			isSoundMute=true;
			
			        PlayerPrefs.SetString ("Sound", "yes");
			        GameManager1.isSoundMute=true;
			
		}else{
				Camera.main.SendMessage("Click");
			  isSoundMute=false;
			
			       PlayerPrefs.SetString ("Sound", "no");
			       GameManager1.isSoundMute=false;
		}
	   
	    sound_btnClicked.SendMessage ("sprite_swap2");      
	    
	}

	public void back_of_setting_pressed()
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		setting_menu_panel.SetActive(false);
		main_menu_panel.SetActive(true);
		
		close_btn.SetActive(true);
		Camera.main.SendMessage("Click");
	}
	
	public void show_ads()
	{
		// Does nothing when Start found no object tagged "ads_obj".
		if(ads_obj != null)
		{
		   ads_obj.SendMessage("start_ad");
		}
	}
	
	public void show_ads_dev()
	{
		if(ads_obj != null)
		{
		   ads_obj.SendMessage("start_ad_dev");
		}
	}
	
	public void open_more_games1()
	{
		Application.OpenURL (links.more_games_link1);	
	}
	
	public GameObject want_to_rate;
	
	
	
	
	public  void store_open()
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		// Opens the store only when neither store panel is already showing.
		if(!store_penel_play.activeSelf&&!store_panel.activeSelf)
		{store_panel.SetActive(true);}

	}
	
	public void show_pop_up()
	{
		rate_us_panel.SetActive(true);
	}
	
	public void quit()
	{
		Application.Quit ();
	}
	
	public void exit_rate()
	{
		
		if (read_date.dev_release)
		{
		show_ads_dev();
		}
		
		// With a stored -1, the first call shows want_to_rate. A later call with -1 falls through
		// to the else branch and, because -1 is not 1, quits.
		if (!once && PlayerPrefs.GetInt("yes_no_rate_us")==-1) {
			want_to_rate.SetActive (true);
			once = true;		
		
				
		}else {
			
			if(PlayerPrefs.GetInt("yes_no_rate_us")==1)
			{
				show_pop_up();
		
			}else{
				
				Application.Quit();
				
			}
			
			
		}
	}	
	
	public void yes_or_no(int answer)
	{
		// 1 stores 1 and shows the rate panel; 0 stores 0 and quits. Any other value changes
		// nothing.
		if (answer == 1) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
				
			show_pop_up();
				
			}else if (answer == 0) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 0);
			Application.Quit ();
		}
	}
	
	public  void nec_open()
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		if(!nec_panel.activeSelf)
		{nec_panel.SetActive(true);}

	}
	
	public void share_game()
	{
		Share s = (Share)FindObjectOfType(typeof(Share));
		s.share_game();
	}
	
	public void privacy()
	{
		Application.OpenURL (links.privacy_link);	
	}
	
	public void remove_adds()
	{
		
		// Looks up the tagged ads object again if Start found none.
		if(ads_obj == null)
		{
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}
		
		if(ads_obj != null)
		{
		   ads_obj.SendMessage("buy_remove_ads");
		}
		
	}
	
	public void Open_weapon_selection()
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		Weapon_Selection.SetActive(true);
	}	
	
	public void back_pressed_weapon_upgrade()
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		// Returns from the upgrade screen to weapon selection.
		Weapon_Selection.SetActive(true);
		weapons_upgrade_panel.SetActive(false);
	}
	
	public void fb()
	{
		banner.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		Application.OpenURL (links.fb_link);
	}
}
