// Plays the engine's part: loads the menu, runs the frames, and hands the player's presses, mouse
// and touches to the scripts, one line of standard input at a time:
//   OBJECT METHOD [ARG]   a button wired to that method (ARG: a number, an object's name, or text)
//   OBJECT on|off         a button wired to SetActive
//   wait SECONDS | mouse X Y | touch DX DY
// After each line it runs a frame and prints what changed and what the engine logged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		scenes.register();
		SceneManager.LoadScene("menu");
		string line = "";
		while (line != null && !Application.quit_called)
		{
			Dictionary<GameObject, string> before = Engine.objects.ToDictionary(o => o, state);
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) command(words);
			Engine.frame(Engine.frame_length);
			Input.held.Clear();
			Input.touches = new Touch[0];
			bool same_scene = Engine.objects.Any(before.ContainsKey);
			foreach (GameObject o in Engine.objects.Where(o => before.TryGetValue(o, out string was) ? was != state(o) : same_scene)) Console.WriteLine(state(o));
			Debug.lines.ForEach(Console.WriteLine);
			Debug.lines.Clear();
			line = Application.quit_called ? null : Console.ReadLine();
		}
	}

	static string state(GameObject o) => o.name + (o.activeSelf ? " on" : " off") + (o.GetComponent<Text>() is Text t ? ": " + t.text : "");

	static GameObject find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

	static float number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static void command(string[] words)
	{
		GameObject target = find(words[0]);
		if (words[0] == "wait") Engine.wait(number(words[1]));
		else if (words[0] == "mouse")
		{
			Input.mousePosition = new Vector3(number(words[1]), number(words[2]), 0);
			Input.held.Add("mouse 0");
		}
		else if (words[0] == "touch") Input.touches = new[] { new Touch { deltaPosition = new Vector2(number(words[1]), number(words[2])) } };
		else if (target == null || words.Length < 2) Console.WriteLine("unknown: " + string.Join(" ", words));
		else if (words[1] == "on" || words[1] == "off") target.SetActive(words[1] == "on");
		else if (words.Length == 2) target.SendMessage(words[1]);
		else target.SendMessage(words[1], int.TryParse(words[2], out int n) ? n : find(words[2]) ?? (object)words[2]);
	}
}
