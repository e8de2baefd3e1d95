/*
 * Exercises the store panel on the menu scene: buying packs with coins, falling back to the nec
 * panel when coins run short and returning from it, showing item details and starting play. Each
 * test opens the store on a fresh menu, then sets the coin count, and checks prefs, labels and
 * which panels are active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class store_tests
{
	/// <summary>
	/// Reads the text of the Text component on the named object.
	/// </summary>
	static string label(string name) => play.find(name).GetComponent<Text>().text;

	static void open_store(int coins)
	{
		play.scene("menu");
		play.press("main_menu", "store_open");
		// The coins are set after the scene's first-start defaults are written, so this value
		// replaces the default of 10.
		PlayerPrefs.SetInt("total_coins", coins);
	}

	[Fact]
	public void buying_packs_spends_coins_down_to_zero_and_raises_each_count()
	{
		// From first-start counts of 2, 4 and 2, each pack bought with choice 1 adds 3, and the
		// three purchases spend exactly the 30 coins.
		open_store(30);
		play.press("store", "buy_medic_pack", 1);
		play.press("store", "btnBuyMedicSpec");
		play.press("store", "buy_air_strike_pack", 1);
		play.press("store", "btnBuyAirstrike");
		play.press("store", "buy_rocket_pack", 1);
		Assert.True(play.on("buy_rocket"));
		play.press("store", "btnBuyJetSpec");
		Assert.Equal((0, 5, 7, 5), (PlayerPrefs.GetInt("total_coins"), PlayerPrefs.GetInt("medic_pack_count"), PlayerPrefs.GetInt("air_strike_count"), PlayerPrefs.GetInt("rocket_count")));
		// The on-screen labels must show the new coin and medic counts, not the old ones.
		Assert.Equal(("0", "5"), (label("coins"), label("medic_pack_value")));
		Assert.False(play.on("nec_panel"));
	}

	[Fact]
	public void short_coins_open_the_nec_panel_with_the_store_to_return_to()
	{
		// Four coins are too few for pack 0: the nec panel opens, and coins and the medic count
		// stay unchanged.
		open_store(4);
		play.press("store", "buy_medic_pack", 0);
		play.press("store", "btnBuyMedicSpec");
		Assert.True(play.on("nec_panel"));
		Assert.Equal((4, 2), (PlayerPrefs.GetInt("total_coins"), PlayerPrefs.GetInt("medic_pack_count")));
		// The store is hidden first so that the check proves back_pressed turned it on again.
		play.find("store").SetActive(false);
		play.press("nec_panel", "back_pressed");
		Assert.True(play.on("store") && !play.on("nec_panel"));
	}

	[Fact]
	public void store_buttons_show_items_and_play_loads_the_level()
	{
		open_store(10);
		// Item index 2 shows the rocket and its specs and hides the medic pack's.
		play.press("store", "button_item_clicked", 2);
		Assert.True(play.on("rocket") && play.on("rocket_specs") && !play.on("medic_pack") && !play.on("medic_pack_specs"));
		play.press("store", "open_nec_panel");
		Assert.True(play.on("nec_panel"));
		play.press("store", "play_btn_pressed");
		Assert.Equal("assult_scene", SceneManager.GetActiveScene().name);
	}
}
