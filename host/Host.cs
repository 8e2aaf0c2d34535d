// The start: plays the Unity player's part. It loads MainMenu_Scene, runs frames of 1/30 s and takes
// typed commands in place of a finger and a screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Set by Application.quitting, so after the game calls Application.Quit, Command returns false
	/// and a running wait stops early.
	/// </summary>
	private static bool quit;

	static Host()
	{
		Application.quitting += () => quit = true;
	}

	public static void Start(string prefsFile)
	{
		quit = false;
		// The builder must be set first: Player.Start only queues MainMenu_Scene, and this Frame
		// loads it, wakes its objects and runs their Start and first Update.
		Player.buildScene = Scenes.Build;
		Player.Start(prefsFile, "MainMenu_Scene");
		Player.Frame();
	}

	/// <summary>Runs one typed command; false once the program ends.</summary>
	public static bool Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The name is every word after the command, joined by single spaces, so a name such as
		// Main Camera can be typed.
		string name = string.Join(" ", words.Skip(1));
		switch(words.FirstOrDefault())
		{
			case "click":
				Button button = GameObject.Find(name)?.GetComponent<Button>();
				// Find sees only active objects, so a button under an inactive panel counts as
				// missing, and a disabled button is refused rather than clicked.
				if(button == null || !button.enabled)
				{
					Console.WriteLine("no active, enabled button " + name);
					return true;
				}
				button.onClick.Invoke();
				Player.Frame();
				break;
			case "tap":
				float x, y;
				GameObject target = GameObject.Find(name);
				// Exactly two numbers, read in invariant culture, make a point, as in tap 1.5 -2;
				// anything else is looked up as an object name.
				if(words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				{
					Player.Touch(new Vector2(x, y));
				}
				else if(target != null)
				{
					Player.Touch(target.transform.position);
				}
				else
				{
					Console.WriteLine("no active object " + name);
					return true;
				}
				Player.Frame();
				break;
			case "wait" when float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				// Frames are unscaled 1/30 s steps: wait 1 runs 30 frames, wait 0.05 gives 1.5,
				// which rounds to 2, and wait 0.01 runs none.
				for(int i = 0; i < Math.Round(seconds / Player.frameTime) && !quit; i++)
				{
					Player.Frame();
				}
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: click NAME, tap NAME, tap X Y, wait SECONDS, show, quit");
				break;
		}
		return !quit;
	}

	/// <summary>The screen: each active object with what it shows.</summary>
	private static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", volume " + AudioListener.volume);
		foreach(GameObject go in Player.Active())
		{
			string line = go.name;
			// Each ancestor adds two spaces, and Active lists each parent before its children, so
			// the output reads as a tree.
			for(Transform t = go.transform.parent; t != null; t = t.parent)
			{
				line = "  " + line;
			}
			Text text = go.GetComponent<Text>();
			Slider slider = go.GetComponent<Slider>();
			Animator animator = go.GetComponent<Animator>();
			AudioSource audio = go.GetComponent<AudioSource>();
			Vector3 position = go.transform.position;
			if(text != null) line += " \"" + text.text + "\"";
			if(slider != null) line += " slider " + slider.value + "/" + slider.maxValue;
			if(animator != null && animator.state != null) line += " [" + animator.state + "]";
			if(audio != null && audio.isPlaying) line += " playing";
			if(position.x != 0 || position.y != 0) line += " at " + position;
			if(go.transform.localScale.x != 1) line += " scale " + go.transform.localScale.x.ToString(CultureInfo.InvariantCulture);
			Console.WriteLine(line);
		}
	}

	public static void Main()
	{
		Start("playerprefs.txt");
		string line;
		while((line = Console.ReadLine()) != null && Command(line))
		{
		}
	}
}
