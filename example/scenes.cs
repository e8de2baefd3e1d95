// The two scenes that the engine would load from its scene files, built as objects with the
// field values that the scripts use; art is blank placeholders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builders for the two scenes; each runs inside the engine's load while building is set, so the
/// components added here get Awake and OnEnable only after the whole scene stands, by which time
/// every field set here is in place.
/// </summary>
public static class scenes
{
	/// <summary>
	/// Must run before the first frame: LoadScene only records the name, and the next Engine.frame
	/// looks the builder up by that name.
	/// </summary>
	public static void register()
	{
		Engine.register("menu", menu);
		Engine.register("assult_scene", assult_scene);
	}

	/// <summary>
	/// The GameObject constructor already lists the object with the engine; during a load neither
	/// setting the parent nor SetActive wakes any component, because the engine is still building.
	/// </summary>
	static GameObject make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject o = new GameObject(name) { tag = tag };
		if (parent != null) o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject panel(string name) => make(name, null, false);

	/// <summary>
	/// Text goes on before show_values, whose show writes to it; without a key the label only shows
	/// what other code writes into it.
	/// </summary>
	static Text label(string name, GameObject parent, string key = null)
	{
		GameObject o = make(name, parent);
		Text text = o.AddComponent<Text>();
		if (key != null) o.AddComponent<show_values>().key = key;
		return text;
	}

	// Carries the sounds as the main camera or the match's interactive_sound object.
	static GameObject sounds(GameObject o)
	{
		o.AddComponent<AudioSource>();
		interactive_sound s = o.AddComponent<interactive_sound>();
		s.click = new AudioClip { name = "click" };
		s.mission_accomplished = new AudioClip { name = "mission_accomplished" };
		s.generic_mission_fail = new AudioClip { name = "generic_mission_fail" };
		return o;
	}

	static GameObject main_camera()
	{
		GameObject o = sounds(make("main_camera", null, true, "MainCamera"));
		o.AddComponent<Camera>();
		return o;
	}

	/// <summary>
	/// A fresh inactive panel on each call, so the menu and the match store each get their own.
	/// </summary>
	static GameObject nec_panel() => panel("nec_panel").AddComponent<not_enough_coins>().gameObject;

	static GameObject loading_panel() => panel("loading_panel").AddComponent<loading>().gameObject;

	/// <summary>
	/// A new array on each call, so the three pack fields never share one: index 0 gives 1 item for
	/// 5 coins, index 1 gives 3 items for 10.
	/// </summary>
	static purchase_meta[] packs() => new[] {
		new purchase_meta { number_of_items = 1, price = 5 },
		new purchase_meta { number_of_items = 3, price = 10 } };

	static store_selection store(GameObject nec, GameObject loading, GameObject header, GameObject weapon_sel)
	{
		GameObject o = panel("store");
		store_selection s = o.AddComponent<store_selection>();
		s.nec_panel = nec;
		s.loading_panel = loading;
		s.header_panel = header;
		s.weapon_sel_panel = weapon_sel;
		s.Store_Pannel = o;
		string[] items = { "medic_pack", "air_strike", "rocket" };
		// Index 0 is the medic pack, 1 the air strike, 2 the rocket; each item gets a child label
		// named like rocket_value that shows the stored rocket_count.
		for (int i = 0; i < 3; i++)
		{
			s.store_item[i] = make(items[i], o);
			label(items[i] + "_value", s.store_item[i], items[i] + "_count");
			s.store_item_button[i] = make(items[i] + "_button", o);
			s.store_item_specs[i] = make(items[i] + "_specs", o);
			s.store_buy_buttons[i] = make("buy_" + items[i], o);
		}
		// buy_air_strike_pack shows btnBuyRocket and buy_rocket_pack shows btnBuyAirStrike.
		s.btnBuyMedic = s.store_buy_buttons[0];
		s.btnBuyRocket = s.store_buy_buttons[1];
		s.btnBuyAirStrike = s.store_buy_buttons[2];
		s.tempMedic = packs();
		s.tempRocket = packs();
		s.tempJets = packs();
		// No key, so no show_values: the coin label stays empty until store code sets its text.
		s.total_coins_label = label("coins", o);
		return s;
	}

	static void menu()
	{
		main_camera();
		main_menu_1 m = make("main_menu").AddComponent<main_menu_1>();
		m.banner = make("banner");
		m.main_menu_panel = make("main_menu_panel");
		m.close_btn = make("close_btn");
		m.anim = new[] { make("anim_soldier"), make("anim_tank") };
		m.level_selection_panel = panel("level_selection_panel");
		m.setting_menu_panel = panel("setting_menu_panel");
		m.rate_us_panel = panel("rate_us_panel");
		m.adv_panel = panel("adv_panel");
		m.header_panel = panel("header_panel");
		m.store_penel_play = panel("store_penel_play");
		m.weapons_upgrade_panel = panel("weapons_upgrade_panel");
		m.want_to_rate = panel("want_to_rate");
		m.nec_panel = nec_panel();
		m.loading_panel = loading_panel();

		m.mission_selection_panel = panel("mission_selection_panel");
		mission_sel_locking locking = m.mission_selection_panel.AddComponent<mission_sel_locking>();
		// Three missions, each with a locked and an unlocked marker under the mission panel, such
		// as mission_0_locked and mission_0_unlocked.
		locking.mission_locked = new GameObject[3];
		locking.mission_unlocked = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			locking.mission_locked[i] = make("mission_" + i + "_locked", m.mission_selection_panel);
			locking.mission_unlocked[i] = make("mission_" + i + "_unlocked", m.mission_selection_panel);
		}

		m.Weapon_Selection = panel("Weapon_Selection");
		GameObject gun = make("gun_model", m.Weapon_Selection);
		gun.AddComponent<GameObjectRotating>();
		GunProperties props = gun.AddComponent<GunProperties>();
		props.activeGunIs = new[] { gun };
		props.oldScope = make("old_scope", gun);
		props.newScopeItems = make("new_scope_items", gun);
		// The new scope items and their place sit at (1, 0, 0), while the old scope and its place
		// stay at the origin.
		props.newScopeItems.transform.position = new Vector3(1, 0, 0);
		props.oldLocationScope = make("old_scope_place", gun).transform;
		props.newLocationScope = make("new_scope_place", gun).transform;
		props.newLocationScope.position = new Vector3(1, 0, 0);

		m.store_panel = store(m.nec_panel, m.loading_panel, m.header_panel, m.Weapon_Selection).gameObject;

		// Two buttons; Image comes before audio_button, whose sprite swaps write to it, and the
		// sprites are named like music_btn_on and music_btn_off.
		foreach (string name in new[] { "music_btn", "sound_btn" })
		{
			GameObject button = make(name, m.setting_menu_panel);
			button.AddComponent<Image>();
			audio_button swap = button.AddComponent<audio_button>();
			swap.on_sprite = new Sprite { name = name + "_on" };
			swap.off_sprite = new Sprite { name = name + "_off" };
		}
		make("ads", null, true, "ads_obj").AddComponent<ads_manager>();
		make("share").AddComponent<Share>();
	}

	static void assult_scene()
	{
		// Height 10, and Euler(90, 0, 0) turns the forward axis straight down, so a ray through
		// the screen centre (640, 360) hits the ground plane at the origin after 10 units.
		GameObject camera = main_camera();
		camera.transform.position = new Vector3(0, 10, 0);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		PrefabAtPoint placing = camera.AddComponent<PrefabAtPoint>();
		placing.@object = make("bullet_hole").transform;
		placing.rate = 0.5f;
		// At the origin with no rotation, so its plane is y = 0.
		make("ground").AddComponent<Collider>();
		GameObject water = make("water");
		water.AddComponent<Renderer>();
		water.AddComponent<UVScroller_water>();

		enemy_spawner spawner = make("enemy_spawner", null, true, "enemy_spawner").AddComponent<enemy_spawner>();
		// 90 levels, three missions of 30: index 65 gives 65 % 4 = 1 humvee and 65 / 30 = 2 helis.
		spawner.number_of_humvees = new int[90];
		spawner.number_of_helis = new int[90];
		for (int i = 0; i < 90; i++)
		{
			spawner.number_of_humvees[i] = i % 4;
			spawner.number_of_helis[i] = i / 30;
		}

		GameObject manager = make("game_manager");
		manager.AddComponent<GameManager>();
		// On the same object as GameManager, so a message sent to game_manager reaches both.
		game_end_panels end = manager.AddComponent<game_end_panels>();
		end.win_panel = panel("win_panel");
		end.lose_panel = panel("lose_panel");

		sounds(make("interactive_sound", null, true, "interactive_sound"));
		make("player", null, true, "Player");
		make("gun", null, true, "gun").AddComponent<rocket_launcher>();
		make("store_items").AddComponent<store_item_controller>();
		// The match store gets its own coin and loading panels, a plain active hud as the panel to
		// return to, and no weapon selection.
		store(nec_panel(), loading_panel(), make("hud"), null);
	}
}
