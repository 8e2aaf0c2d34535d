using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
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
		File.WriteAllLines(prefsFile, Array.ConvertAll(savedPrefs, p => p.Replace(' ', '\t')));
		Console.SetOut(new StringWriter(output));
		Host.Start(prefsFile);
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

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected string Saved(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
	}
}
