/*
 * Drives level-65 matches of assult_scene through winning, losing, the match store and the
 * restart. Each test sets the static counters or presses through the play helpers, then advances
 * time with Engine.wait, where 0.2 s is ten 20 ms frames.
 */
using UnityEngine;
using Xunit;

public class match_tests
{
	// Level 65 (mission 2, level 5) asks for 1 humvee and 2 helis.
	static GameManager level_65()
	{
		GameManager.level_no = 65;
		play.scene("assult_scene");
		return play.find("game_manager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Sets the static kill counts and the waves flag, then runs ten 20 ms frames.
	/// </summary>
	static void tally(int humvees, int helis)
	{
		GameManager.humvee_destroyed = humvees;
		GameManager.heli_destroyed = helis;
		GameManager.waves_completed = true;
		Engine.wait(0.2f);
	}

	// As the HUD's store button is wired: the HUD hides, the store shows and keeps the HUD to return to.
	static void open_store()
	{
		play.find("hud").SetActive(false);
		play.find("store").SetActive(true);
		play.press("store", "set_prev_panel", play.find("hud"));
	}

	[Fact]
	public void match_is_won_once_waves_soldiers_and_quotas_are_done()
	{
		GameManager manager = level_65();
		tally(1, 1);
		// A live object tagged enemy_soldier holds off the win even with the quota met;
		// deactivating it is enough, because tag lookups here skip inactive objects.
		GameObject soldier = new GameObject("soldier") { tag = "enemy_soldier" };
		tally(1, 2);
		Assert.False(manager.is_game_ended());
		soldier.SetActive(false);
		Engine.wait(0.2f);
		Assert.True(manager.is_game_ended());
		// The mission line plays at once, but the win panel is still off and shows only after
		// another 0.4 s.
		Assert.Equal(1, play.logged("play mission_accomplished"));
		Assert.False(play.on("win_panel"));
		Engine.wait(0.4f);
		Assert.True(play.on("win_panel") && !play.on("lose_panel") && game_data.is_game_end);
	}

	[Fact]
	public void player_death_loses_and_only_the_first_end_counts()
	{
		level_65();
		play.press("game_manager", "player_dead");
		Engine.wait(0.5f);
		Assert.True(play.on("lose_panel"));
		// A second loss report and a full tally after the loss must add no sound and no win panel.
		play.press("game_manager", "game_lost_called");
		tally(1, 2);
		Engine.wait(0.5f);
		Assert.Equal((1, 0), (play.logged("play generic_mission_fail"), play.logged("play mission_accomplished")));
		Assert.False(play.on("win_panel"));
	}

	[Fact]
	public void a_rocket_pack_bought_in_a_match_reaches_the_gun_and_the_items()
	{
		level_65();
		PlayerPrefs.SetInt("total_coins", 10);
		PlayerPrefs.SetInt("rocket_count", 2);
		open_store();
		// Pack index 1 is 3 rockets for 10 coins, so the stored 2 becomes 5, as the assert below
		// expects.
		play.press("store", "buy_rocket_pack", 1);
		play.press("store", "btnBuyJetSpec");
		Assert.Equal((5, 5), (play.find("gun").GetComponent<rocket_launcher>().rocket_count, play.find("store_items").GetComponent<store_item_controller>().rocket_count));
	}

	[Fact]
	public void match_store_stops_time_and_returns_to_the_hud_until_the_match_ends()
	{
		level_65();
		open_store();
		Assert.Equal(0, Time.timeScale);
		play.press("store", "back_pressed");
		Assert.True(play.on("hud") && !play.on("store") && Time.timeScale == 1);
		open_store();
		Assert.Equal(0, Time.timeScale);
		play.press("store", "play_btn_pressed");
		Assert.True(play.on("hud") && !play.on("store") && Time.timeScale == 1);
		// After a loss, play in the store reloads the match: a second scene-loaded line, with
		// level_no still 65.
		play.press("game_manager", "player_dead");
		Engine.wait(0.5f);
		open_store();
		play.press("store", "play_btn_pressed");
		Assert.Equal(2, play.logged("scene assult_scene loaded"));
		Assert.Equal(65, GameManager.level_no);
	}
}
