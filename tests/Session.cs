using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One player run, as a person would type it: its own PlayerPrefs file, its output read back.</summary>
public sealed class Session : IDisposable
{
	public readonly string Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Session(params string[] args) : this(null, args) { }

	/// <summary>A new run on the PlayerPrefs file of an earlier one.</summary>
	public Session(string prefs, params string[] args)
	{
		Prefs = prefs ?? Prefs;
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Prefs);
		Console.SetOut(output);
		Player.Start(args);
	}

	/// <summary>Types the lines; returns what they printed. Fails on an exception printed.</summary>
	public string Run(params string[] lines)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string line in lines)
			Player.Command(line);
		string printed = output.ToString().Substring(from);
		Assert.DoesNotContain("Exception", printed);
		return printed;
	}

	/// <summary>A private field of the live object of that type (the game's state, where nothing prints it).</summary>
	public static object Field(object obj, string name) =>
		obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);

	/// <summary>Sets a private field of a live object, to put the game in a state that would take long to reach.</summary>
	public static void Set(object obj, string name, object value) =>
		obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(obj, value);

	public void Dispose()
	{
		PlayerPrefs.Save();
		Console.SetOut(console);
	}
}
