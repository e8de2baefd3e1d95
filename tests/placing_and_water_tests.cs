/*
 * Checks the assault scene: holding the left mouse button places bullet_hole copies on the ground,
 * lying on its surface and spaced by a fixed rate even when a shot misses, and the water texture
 * offset moves with time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class placing_and_water_tests
{
	/// <summary>
	/// Copies are found by the clone name the engine gives instantiated objects.
	/// </summary>
	static GameObject[] copies() => Engine.objects.Where(o => o.name == "bullet_hole(Clone)").ToArray();

	[Fact]
	public void held_mouse_places_copies_on_the_surface_at_most_once_a_rate()
	{
		play.scene("assult_scene");
		Quaternion slope = Quaternion.Euler(30, 0, 0);
		play.find("ground").transform.rotation = slope;
		Input.mousePosition = new Vector3(640, 360, 0);
		Input.held.Add("mouse 0");
		Engine.wait(0.4f);
		// After 0.4 s there must be exactly one copy, at height 0 and turned so that its up axis
		// follows the ground's 30-degree normal.
		Transform copy = Assert.Single(copies()).transform;
		Assert.Equal(0, copy.position.y, 4);
		Vector3 up = copy.rotation * Vector3.up, normal = slope * Vector3.up;
		Assert.Equal((normal.y, normal.z), (up.y, up.z));
		Engine.wait(0.2f);
		Assert.Equal(2, copies().Length);
	}

	[Fact]
	public void a_miss_places_nothing_yet_waits_out_the_rate()
	{
		play.scene("assult_scene");
		// Hiding the ground for the first frame makes that shot miss; the next copy still waits
		// the full rate, appearing only after 0.6 s.
		play.find("ground").SetActive(false);
		Input.held.Add("mouse 0");
		Engine.frame(0.02f);
		play.find("ground").SetActive(true);
		Engine.wait(0.4f);
		Assert.Empty(copies());
		Engine.wait(0.2f);
		Assert.Single(copies());
	}

	[Fact]
	public void water_scrolls_twice_as_fast_down_as_across()
	{
		play.scene("assult_scene");
		Engine.wait(10);
		Vector2 offset = play.find("water").GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		// After 10 s the vertical offset must be twice the horizontal one, 1 against 0.5.
		Assert.Equal(0.5f, offset.x, 3);
		Assert.Equal(1, offset.y, 3);
	}
}
