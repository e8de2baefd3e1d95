/*
 * Drives the menu scene through the play helper and checks what the main_menu methods do: turning
 * the gun model by touch, swapping the scope markers, switching panels, starting levels, toggling
 * audio, the quit and rate flow, opening links, asking for ads, writing first-start prefs and
 * locking missions. Each test begins with play.scene, which resets clock, input, log, audio mute
 * flags and prefs before loading. Actions go through play.press, which sends the message, runs one
 * frame and fails on any logged error. Results are read from active objects, PlayerPrefs, static
 * flags and counts of logged lines.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class menu_tests
{
	[Fact]
	public void a_drag_turns_the_gun_and_it_eases_back_when_released()
	{
		play.scene("menu");
		play.press("main_menu", "Open_weapon_selection");
		GameObject gun = play.find("gun_model");
		// A single touch dragged 50 pixels to the right; it is cleared right after one frame so
		// that later frames see no drag and add no more turn.
		Input.touches = new[] { new Touch { deltaPosition = new Vector2(50, 0) } };
		Engine.frame(0.02f);
		Input.touches = new Touch[0];
		// One 0.02 s frame of that drag must leave the gun 5 degrees from its starting rotation,
		// to two decimals.
		Assert.Equal(5, Quaternion.Angle(Quaternion.identity, gun.transform.rotation), 2);
		// Clearing isrotating stands for letting go; one more 0.02 s frame must bring the angle
		// from 5 down to 3 degrees, so the gun returns in steps rather than jumping back.
		gun.GetComponent<GameObjectRotating>().isrotating = false;
		Engine.frame(0.02f);
		Assert.Equal(3, Quaternion.Angle(Quaternion.identity, gun.transform.rotation), 2);
	}

	[Fact]
	public void scopes_swap_places_while_changed_and_glide_back()
	{
		play.scene("menu");
		play.press("main_menu", "Open_weapon_selection");
		Transform new_scope = play.find("new_scope_items").transform, old_scope = play.find("old_scope").transform;
		// Setting the flag on the gun's properties is what shows the new scope markers and puts
		// the two scopes at each other's x.
		play.find("gun_model").GetComponent<GunProperties>().changeLocsCOPE = true;
		Engine.frame(0.02f);
		Assert.True(play.on("new_scope_items"));
		Assert.Equal(0.93f, new_scope.position.x, 4);
		Assert.Equal(0.07f, old_scope.position.x, 4);
		// The three-second wait shows that the swapped places hold as long as the flag stays set.
		Engine.wait(3);
		play.find("gun_model").GetComponent<GunProperties>().changeLocsCOPE = false;
		Engine.frame(0.02f);
		Assert.False(play.on("new_scope_items"));
		Assert.Equal(0.07f, new_scope.position.x, 4);
		Assert.Equal(0.93f, old_scope.position.x, 4);
	}

	[Fact]
	public void menu_buttons_switch_their_panels_and_click()
	{
		play.scene("menu");
		play.press("main_menu", "play_btn_presssed");
		Assert.True(play.on("mission_selection_panel") && play.on("header_panel"));
		Assert.False(play.on("main_menu_panel") || play.on("adv_panel") || play.on("anim_tank"));
		play.press("main_menu", "mission_btn_pressed", 1);
		Assert.True(play.on("level_selection_panel") && !play.on("mission_selection_panel"));
		play.press("main_menu", "back_of_level_selection_pressed");
		Assert.True(play.on("mission_selection_panel") && !play.on("level_selection_panel"));
		play.press("main_menu", "back_of_mission_pressed");
		Assert.True(play.on("main_menu_panel") && play.on("close_btn") && play.on("adv_panel"));
		play.press("main_menu", "setting_btn_pressed");
		Assert.True(play.on("setting_menu_panel") && !play.on("main_menu_panel"));
		play.press("main_menu", "back_of_setting_pressed");
		Assert.True(play.on("main_menu_panel") && !play.on("setting_menu_panel"));
		// The six presses above must log "play click" eight times in total.
		Assert.Equal(8, play.logged("play click"));
		// The upgrade panel is opened by hand so that its back button has something to close.
		play.find("weapons_upgrade_panel").SetActive(true);
		play.press("main_menu", "back_pressed_weapon_upgrade");
		Assert.True(play.on("Weapon_Selection") && !play.on("weapons_upgrade_panel"));
		play.find("store_penel_play").SetActive(true);
		play.press("main_menu", "store_open");
		// While store_penel_play is active, store_open must leave the store shut; only after it is
		// hidden does the store open.
		Assert.False(play.on("store"));
		play.find("store_penel_play").SetActive(false);
		play.press("main_menu", "store_open");
		play.press("main_menu", "nec_open");
		Assert.True(play.on("store") && play.on("nec_panel"));
	}

	[Fact]
	public void a_level_button_starts_its_level_counted_across_missions()
	{
		play.scene("menu");
		play.press("main_menu", "mission_btn_pressed", 2);
		play.press("main_menu", "level_btn_pressed", 5);
		// Mission 2, level 5 gives 2 × 30 + 5 = 65, the same 30 levels per mission that the unlock
		// theory below checks.
		Assert.Equal(65, GameManager.level_no);
		Assert.Equal("assult_scene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void music_and_sound_toggles_store_the_mute_and_swap_the_sprite()
	{
		play.scene("menu");
		GameObject music = play.find("music_btn"), sound = play.find("sound_btn");
		// Each toggle is passed its own button object, and three things must change together: the
		// stored "yes"/"no" string, the static mute flag and the sprite name.
		play.press("main_menu", "music_clicked", music);
		Assert.Equal(("yes", true, "music_btn_off"), (PlayerPrefs.GetString("Music"), GameManager1.isMusicMute, music.GetComponent<Image>().sprite.name));
		play.press("main_menu", "music_clicked", music);
		Assert.Equal(("no", false, "music_btn_on"), (PlayerPrefs.GetString("Music"), GameManager1.isMusicMute, music.GetComponent<Image>().sprite.name));
		play.press("main_menu", "sound_clicked", sound);
		Assert.Equal(("yes", true, "sound_btn_off"), (PlayerPrefs.GetString("Sound"), GameManager1.isSoundMute, sound.GetComponent<Image>().sprite.name));
		play.press("main_menu", "play_btn_presssed");
		// The count covers every press since the scene loaded, including the audio toggles, so it
		// reads 3 here.
		Assert.Equal(3, play.logged("play click"));
		play.press("main_menu", "sound_clicked", sound);
		Assert.Equal(("no", false, "sound_btn_on"), (PlayerPrefs.GetString("Sound"), GameManager1.isSoundMute, sound.GetComponent<Image>().sprite.name));
	}

	[Fact]
	public void quit_prompt_follows_the_stored_answer()
	{
		play.scene("menu");
		play.press("main_menu", "exit");
		Assert.True(play.on("rate_us_panel"));
		// Hiding the rate panel first lets the next check prove that exit_rate showed it again; at
		// this point yes_no_rate_us still holds its first-start value of 1.
		play.find("rate_us_panel").SetActive(false);
		play.press("main_menu", "exit_rate");
		Assert.True(play.on("rate_us_panel") && !Application.quit_called);
		// With the stored answer at -1, exit_rate asks whether to rate instead of quitting.
		PlayerPrefs.SetInt("yes_no_rate_us", -1);
		play.press("main_menu", "exit_rate");
		Assert.True(play.on("want_to_rate") && !Application.quit_called);
		// Choice 2 must keep the stored -1 and leave the question showing, yet the next exit_rate
		// then quits.
		play.press("main_menu", "yes_or_no", 2);
		Assert.True(play.on("want_to_rate") && PlayerPrefs.GetInt("yes_no_rate_us") == -1);
		play.press("main_menu", "exit_rate");
		Assert.True(Application.quit_called);
		// Only play.scene clears this flag, so it is reset by hand before each later quit check.
		Application.quit_called = false;
		play.find("rate_us_panel").SetActive(false);
		// Choice 1 stores 1, hides the question and shows the rate panel; choice 0 stores 0 and
		// quits, and with 0 stored exit_rate quits at once.
		play.press("main_menu", "yes_or_no", 1);
		Assert.True(play.on("rate_us_panel") && !play.on("want_to_rate") && PlayerPrefs.GetInt("yes_no_rate_us") == 1);
		play.press("main_menu", "yes_or_no", 0);
		Assert.True(Application.quit_called && PlayerPrefs.GetInt("yes_no_rate_us") == 0);
		Application.quit_called = false;
		play.press("main_menu", "exit_rate");
		Assert.True(Application.quit_called);
		Application.quit_called = false;
		play.press("main_menu", "quit");
		Assert.True(Application.quit_called);
	}

	[Fact]
	public void link_buttons_open_their_addresses()
	{
		play.scene("menu");
		foreach (string method in new[] { "rate_us_btn_pressed", "more_game_pressed", "open_more_games1", "privacy", "fb", "share_game" })
			play.press("main_menu", method);
		// Only "open " lines are kept, in call order, so the first five line up with the first
		// five methods.
		string[] opened = Debug.lines.Where(l => l.StartsWith("open ")).ToArray();
		Assert.Equal(new[] { links.rate_us_link, links.more_games_link, links.more_games_link1, links.privacy_link, links.fb_link }.Select(l => "open " + l), opened.Take(5));
		// share_game must open a mail link whose text carries the rate-us link in escaped form.
		Assert.StartsWith("open mailto:", opened[5]);
		Assert.Contains(Uri.EscapeDataString(links.rate_us_link), opened[5]);
	}

	[Fact]
	public void ads_are_asked_of_the_ad_object_and_remove_ads_stays_unpaid()
	{
		// The flag is set before the scene loads, so loading the menu already logs one developer
		// ad.
		GameManager1.make_weapon_selection = true;
		play.scene("menu");
		Assert.Equal(1, play.logged("dev ad shown"));
		play.press("main_menu", "show_ads");
		play.press("main_menu", "setting_btn_pressed");
		play.press("main_menu", "exit");
		play.press("main_menu", "exit_rate");
		play.press("main_menu", "remove_adds");
		play.press("main_menu", "show_ads");
		play.press("main_menu", "level_btn_pressed", 1);
		// Across the load and the seven presses, the totals must be two "ad shown", five "dev ad
		// shown" and one unpaid remove-ads line.
		Assert.Equal((2, 5, 1), (play.logged("ad shown"), play.logged("dev ad shown"), play.logged("remove ads: unpaid, ads stay")));
	}

	[Fact]
	public void first_start_sets_prefs_and_screen_and_opens_weapon_selection_once_asked()
	{
		// Values the menu must overwrite, so that the later check proves the menu set them itself.
		Screen.orientation = ScreenOrientation.Unknown;
		Screen.sleepTimeout = 0;
		play.scene("menu");
		string[] keys = { "total_coins", "air_strike_count", "medic_pack_count", "rocket_count", "levels_unlocked", "yes_no_rate_us" };
		// With prefs emptied by play.scene, the first start must write these six defaults.
		Assert.Equal(new[] { 10, 4, 2, 2, 1, 1 }, keys.Select(PlayerPrefs.GetInt));
		Assert.Equal((SleepTimeout.NeverSleep, ScreenOrientation.LandscapeLeft), (Screen.sleepTimeout, Screen.orientation));
		Assert.True(play.on("adv_panel") && !play.on("Weapon_Selection"));
		GameManager1.make_weapon_selection = true;
		PlayerPrefs.SetInt("total_coins", 99);
		// Loading directly instead of through play.scene keeps both the flag and the 99 coins.
		SceneManager.LoadScene("menu");
		Engine.frame(0);
		Assert.True(play.on("Weapon_Selection") && !play.on("main_menu_panel") && !play.on("adv_panel"));
		Assert.False(GameManager1.make_weapon_selection);
		// The stored 99 coins survive the reload, so the defaults are not written over a saved
		// value.
		Assert.Equal(99, PlayerPrefs.GetInt("total_coins"));
	}

	/// <summary>
	/// A mission counts as open when its index is below open: 29 levels open only mission 0, while
	/// 30 or 45 open missions 0 and 1, and mission 2 stays locked in all three cases.
	/// </summary>
	[Theory]
	[InlineData(45, 2)]
	[InlineData(30, 2)]
	[InlineData(29, 1)]
	public void missions_unlock_one_per_30_levels(int levels_unlocked, int open)
	{
		play.scene("menu");
		// The count is written after the load but before the press, so the unlock state must be
		// read when the play button is pressed.
		PlayerPrefs.SetInt("levels_unlocked", levels_unlocked);
		play.press("main_menu", "play_btn_presssed");
		for (int i = 0; i < 3; i++)
			Assert.Equal((i < open, i >= open), (play.on("mission_" + i + "_unlocked"), play.on("mission_" + i + "_locked")));
	}
}
