/*
 * Runs a coin store panel that sells medic, air strike and rocket packs. Start shows only item 0
 * and detects gameplay by whether an object tagged "Player" exists. Game time stays paused while
 * the panel is enabled during gameplay and resumes when it is disabled. Each buy_* method only
 * records a pack index and shows a confirm button. The matching confirm method reads coins from
 * PlayerPrefs, charges the pack price and adds its items to a stored count, or opens nec_panel
 * when coins are short. Closing returns either to prev_panel or to loading_panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class store_selection : MonoBehaviour {
	public GameObject weapon_sel_panel;
	public GameObject nec_panel ;
	public GameObject loading_panel;
	/// <summary>
	/// The four arrays are indexed by the same item number. Start and button_item_clicked use them
	/// that way, so each array needs an element at every index a caller passes.
	/// </summary>
	public GameObject[] store_item=new GameObject[3];
	public GameObject[] store_item_button=new GameObject[3];
	public GameObject[] store_item_specs=new GameObject[3];
	public GameObject[] store_buy_buttons=new GameObject[3];
	public Text total_coins_label; 
	public GameObject header_panel;

	public GameObject btnBuyRocket;
	public GameObject btnBuyAirStrike;
	public GameObject btnBuyMedic;

	/// <summary>
	/// These pack indices are set by the buy_* methods and read by the confirm methods. They stay
	/// at 0 if a confirm runs first.
	/// </summary>
	int buyRocket;
	int buyMedic;
	int buyAirstrike;
	public purchase_meta[] tempRocket;
	public purchase_meta[] tempJets;
	public purchase_meta[] tempMedic;

	public GameObject Store_Pannel;

	bool is_game_play=false;
	int total_coins;

	/// <summary>
	/// These values are reloaded from PlayerPrefs by get_count_of_items, so each purchase adds to
	/// the stored counts.
	/// </summary>
	int total_medi_pack=0;
	int total_air_strike_pack=0;
	int total_rocket_pack=0;
	/// <summary>
	/// Assigned only by set_prev_panel or prev_panel_store. The gameplay exits activate it.
	/// </summary>
	GameObject prev_panel ;
	// Use this for initialization
	void Start () {
		foreach (GameObject objects in store_item){
			objects.SetActive(false);
		}
		foreach (GameObject objects in store_item_button){
			objects.SetActive(false);
		}
		foreach (GameObject objects in store_item_specs){
			objects.SetActive(false);
		}
		foreach(GameObject objects in store_buy_buttons){
			objects.SetActive(false);
		}
		store_item [0].SetActive (true);
		store_item_button [0].SetActive (true);
		store_item_specs [0].SetActive (true);
		
		if(GameObject.FindGameObjectWithTag("Player")!=null){	
				is_game_play = true;
		}
		get_count_of_items ();
		if(is_game_play){
			// Pauses gameplay while the store is open.
			Time.timeScale=0;
		}

	}

	/// <summary>
	/// On the first enable, OnEnable runs before Start, so is_game_play is still false here and
	/// Start does the pausing.
	/// </summary>
	void OnEnable(){
		if(is_game_play){
			Time.timeScale=0;
		}
		get_count_of_items ();
	}
	
	void OnDisable(){
		// Sets time back to normal speed on every disable, even from the menu.
		Time.timeScale=1;
	}

	public void play_btn_pressed(){
		if( is_game_play ){
				GameManager game_manager_script =  FindObjectOfType(typeof(GameManager)) as GameManager;
				bool  game_end = game_manager_script.is_game_ended();
				// An ended round goes to the loading panel. Otherwise play resumes on prev_panel.
				if(game_end)
				{
					this.gameObject.SetActive(false);
					loading_panel.SetActive(true);
					loading_panel.SendMessage("start_loading_loaded");
				}else{
						// go back to main game on the scene.
						prev_panel.SetActive(true);
						this.gameObject.SetActive(false);
				}

		}else{
				header_panel.SetActive(false);
				loading_panel.SetActive(true);
				// From the menu, the loading panel is asked to load "assult_scene".
				loading_panel.SendMessage("start_loading","assult_scene");
				this.gameObject.SetActive(false);
		}
		Camera.main.SendMessage("Click");
		
	}


	public void buy_medic_pack(int pack_no){

		btnBuyMedic.SetActive(true);
		// Charging waits for btnBuyMedicSpec.
		buyMedic=pack_no;
		Camera.main.SendMessage("Click");
	}

	public void btnBuyMedicSpec(){



		total_coins= PlayerPrefs.GetInt("total_coins");

		int pack_items = tempMedic[buyMedic].number_of_items;
		int pack_price = tempMedic[buyMedic].price;
		// Example: with 500 coins, price 300, 2 items per pack and a stored count of 1, coins
		// become 200 and medic_pack_count becomes 3. A price equal to the coins is accepted and
		// leaves 0.
		if( pack_price <= total_coins){
			total_coins=total_coins-pack_price;
			PlayerPrefs.SetInt("total_coins",total_coins); // decrease its coins
			total_medi_pack=total_medi_pack+pack_items;
			PlayerPrefs.SetInt("medic_pack_count",total_medi_pack); // increase medipack count
			get_count_of_items ();
			show_values_function();
		}else{
			nec_panel.SetActive(true);
			// Tells the nec panel to return to this store.
			nec_panel.SendMessage("set_prev_panel",this.gameObject);

		}
	}

	public void buy_air_strike_pack(int pack_no){

		 // buyRocket is read by btnBuyAirstrike, which prices it from tempRocket and writes
		 // air_strike_count.
		 btnBuyRocket.SetActive(true);
		 buyRocket=pack_no;
		Camera.main.SendMessage("Click");
	}
	public void btnBuyAirstrike(){
		total_coins= PlayerPrefs.GetInt("total_coins");
		int pack_items = tempRocket[buyRocket].number_of_items;
		int pack_price = tempRocket[buyRocket].price;
		if( pack_price <= total_coins){
			total_coins=total_coins-pack_price;
			PlayerPrefs.SetInt("total_coins",total_coins); // decrease its coins
			total_air_strike_pack=total_air_strike_pack+pack_items;
			PlayerPrefs.SetInt("air_strike_count",total_air_strike_pack); // increase airstrike count
			
			get_count_of_items ();
			show_values_function();
		}else{
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel",this.gameObject);
			
		}
	}

	public void buy_rocket_pack(int pack_no){

		// buyAirstrike is read by btnBuyJetSpec, which prices it from tempJets and writes
		// rocket_count.
		buyAirstrike=pack_no;
		 btnBuyAirStrike.SetActive(true);
		Camera.main.SendMessage("Click");
	}

	public void btnBuyJetSpec(){



		total_coins= PlayerPrefs.GetInt("total_coins");
		
		int pack_items = tempJets[buyAirstrike].number_of_items;
		int pack_price = tempJets[buyAirstrike].price;
		
		if( pack_price <= total_coins){
			total_coins=total_coins-pack_price;
			PlayerPrefs.SetInt("total_coins",total_coins); // decrease its coins
			total_rocket_pack=total_rocket_pack+pack_items;
			PlayerPrefs.SetInt("rocket_count",total_rocket_pack); // increase rocket count 
			get_count_of_items ();
			show_values_function();
			if(is_game_play){
					// During gameplay, the object tagged "gun" is told to refresh its rockets.
					GameObject Launcher = GameObject.FindGameObjectWithTag("gun");
					Launcher.SendMessage("update_rocket");
			}
		}else{
			nec_panel.SetActive(true);
			nec_panel.SendMessage("set_prev_panel",this.gameObject);
			
		}
	}
	
	public void back_pressed(){
		if( is_game_play ){
			prev_panel.SetActive(true);
			this.gameObject.SetActive(false);
			// Hides the buy buttons so no pending confirm is showing when the panel reopens.
			foreach(GameObject objects in store_buy_buttons){
				objects.SetActive(false);
			}
		}else{
			foreach(GameObject objects in store_buy_buttons){
				objects.SetActive(false);
			}
			this.gameObject.SetActive(false);
		}
		Camera.main.SendMessage("Click");
	}
	
	public void openNEC(){
		nec_panel.SetActive(true);
		 
		nec_panel.SendMessage("set_prev_panel",this.gameObject);
		foreach(GameObject objects in store_buy_buttons){
			objects.SetActive(false);
		}
	}
	
	
	public void get_count_of_items(){
		total_coins= PlayerPrefs.GetInt("total_coins");

		total_medi_pack=(PlayerPrefs.GetInt("medic_pack_count"));
		total_air_strike_pack=(PlayerPrefs.GetInt("air_strike_count"));
		total_rocket_pack=(PlayerPrefs.GetInt("rocket_count"));
		total_coins_label.text=total_coins.ToString();

		// During gameplay, a store_item_controller is looked up in the scene to recompute its
		// values.
		if (is_game_play) {

						store_item_controller item_controller = FindObjectOfType (typeof(store_item_controller)) as store_item_controller;
						item_controller.calculate_variable_values ();
				}
	}
	
	
	public void set_prev_panel(GameObject obj){
		prev_panel = obj;
	}
	/// <summary>
	/// Unlike set_prev_panel, this also hides the store and its buy buttons.
	/// </summary>
	public void prev_panel_store(GameObject obj){
		 prev_panel = obj;
		this.gameObject.SetActive(false);
		foreach(GameObject objects in store_buy_buttons){
			objects.SetActive(false);
		}
	}
	
	
	public void open_nec_panel(){
		// Acts only when nec_panel is inactive, and does not pass a return panel.
		if(!nec_panel.activeSelf){
			nec_panel.SetActive(true);
			foreach(GameObject objects in store_buy_buttons){
				objects.SetActive(false);
			}
		}
	}
	
	public void button_item_clicked(int no){
		foreach (GameObject objects in store_item){
			objects.SetActive(false);
		}
		foreach (GameObject objects in store_item_button){
			objects.SetActive(false);
		}
		foreach (GameObject objects in store_item_specs){
			objects.SetActive(false);
		}
		foreach (GameObject objects in store_buy_buttons){
			objects.SetActive(false);
		}
		
		// Only the spec and item at no are shown again. The store_item_button entries stay hidden.
		store_item_specs [no].SetActive (true);
		store_item [no].SetActive (true);
		
		
	}


	public void show_values_function(){
		// Calls show on every active show_values component so the displays pick up the new counts.
		show_values[] all_shows = FindObjectsOfType(typeof(show_values)) as show_values[];

				foreach(show_values temp in all_shows ){
					temp.show();
				}
		}
}
