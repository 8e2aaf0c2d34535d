using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host as a fresh program run, on a preferences file of the test's own.</summary>
public abstract class GameTest : IDisposable
{
	private readonly string prefsFile = Path.GetTempFileName();
	private readonly StringBuilder output = new StringBuilder();
	private readonly TextWriter console = Console.Out;

	/// <summary>Saved preferences are given as "key value".</summary>
	protected void Start(params string[] savedPrefs)
	{
		File.WriteAllLines(prefsFile, Array.ConvertAll(savedPrefs, p => p.Replace(' ', '\t')));
		Restart();
	}

	/// <summary>A new run of the program on the same saved preferences.</summary>
	protected void Restart()
	{
		// The scripts' and services' statics cleared, as in a new process; the player's start resets the engine.
		foreach(Type type in typeof(Player).Assembly.GetTypes())
		{
			foreach(FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if(type.Namespace != "UnityEngine" && !field.IsLiteral && !field.IsInitOnly && !type.ContainsGenericParameters)
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
		}
		// Spawn times, places and kinds the same on every run of the tests.
		typeof(UnityEngine.Random).GetField("generator", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new System.Random(7));
		Console.SetOut(new StringWriter(output));
		Host.Start(prefsFile);
	}

	/// <summary>From the main menu through the how-to-play screen into the level.</summary>
	protected void StartLevel(params string[] savedPrefs)
	{
		Start(savedPrefs);
		Do("click Btn_MainMenuPlay", "click Btn_StartGame");
	}

	/// <summary>Runs typed commands; returns what they printed.</summary>
	protected string Do(params string[] commands)
	{
		int from = output.Length;
		foreach(string command in commands)
		{
			Host.Command(command);
		}
		return output.ToString(from, output.Length - from);
	}

	/// <summary>Active zombies and bosses not yet killed (their blood effect, child 0, still hidden).</summary>
	protected static GameObject[] Living()
	{
		return GameObject.FindGameObjectsWithTag("Zombie").Concat(GameObject.FindGameObjectsWithTag("Zombie_Boss"))
			.Where(z => !z.transform.GetChild(0).gameObject.activeSelf).ToArray();
	}

	/// <summary>Where the living zombies stand.</summary>
	protected static Vector3[] Standing()
	{
		return Living().Select(z => z.transform.position).ToArray();
	}

	protected string Tap(GameObject target)
	{
		return Do(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", target.transform.position.x, target.transform.position.y));
	}

	/// <summary>Runs frame by frame until the condition holds (20 s at most); returns what the last frame printed.</summary>
	protected string Until(Func<bool> condition)
	{
		string printed = "";
		for(int frame = 0; frame < 600 && !condition(); frame++)
		{
			printed = Do("wait 0.03");
		}
		Assert.True(condition());
		return printed;
	}

	/// <summary>Plays for the given time, tapping every living zombie (or those of one tag) each 0.2 s; stops early when the condition holds.</summary>
	protected string Defend(float seconds, Func<bool> until = null, string tag = null)
	{
		int from = output.Length;
		for(float t = 0; t < seconds; t += 0.2f)
		{
			Do("wait 0.2");
			if(until != null && until())
			{
				break;
			}
			foreach(GameObject zombie in Living().Where(z => tag == null || z.tag == tag))
			{
				Tap(zombie);
			}
		}
		return output.ToString(from, output.Length - from);
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		return Find<Text>(name).text;
	}

	protected static int Score()
	{
		return int.Parse(Text("Text_Score").Substring("Score: ".Length));
	}

	protected static int Brains()
	{
		return int.Parse(Text("Text_Brains").Substring("x ".Length));
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Saved(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
	}
}
