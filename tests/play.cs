using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene as the program does, from a fresh install: clock, input, log, audio flags and prefs.
public static class play
{
	public static void scene(string name)
	{
		scenes.register();
		Time.time = 0;
		Time.timeScale = 1;
		Input.held.Clear();
		Input.touches = new Touch[0];
		Debug.lines.Clear();
		Application.quit_called = false;
		GameManager1.isSoundMute = GameManager1.isMusicMute = false;
		PlayerPrefs.DeleteAll();
		SceneManager.LoadScene(name);
		Engine.frame(0);
	}

	public static GameObject find(string name) => Engine.objects.First(o => o.name == name);

	public static bool on(string name) => find(name).activeInHierarchy;

	public static int logged(string line) => Debug.lines.Count(l => l == line);

	// A button wired to that method, then a frame; every message that it sends must reach a receiver.
	public static void press(string target, string method, object arg = null)
	{
		find(target).SendMessage(method, arg);
		Engine.frame(Engine.frame_length);
		Assert.DoesNotContain(Debug.lines, l => l.StartsWith("error"));
	}
}
