using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the program: the game's static state as at start, a new host on the menu, and the
/// host's commands with what they print.
/// </summary>
public class Game
{
	static readonly (FieldInfo field, object value)[] statics = typeof(MenuVariables).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	readonly StringWriter output = new StringWriter();
	readonly Host host;

	public Game(params string[] commands)
	{
		foreach ((FieldInfo field, object value) in statics) field.SetValue(null, value);
		host = new Host(output);
		Run(commands);
	}

	/// <summary>Runs the commands; gives what they printed.</summary>
	public string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string c in commands) host.Run(c);
		return output.ToString().Substring(start);
	}

	public string Output { get { return output.ToString(); } }

	/// <summary>A scene object by name, active ones first.</summary>
	public GameObject this[string name]
	{
		get { return Host.Named(name); }
	}

	public T Get<T>(string name) where T : Component { return this[name].GetComponent<T>(); }

	public bool Active(string name) { return this[name].activeInHierarchy; }

	/// <summary>The game scene with nothing sent down the track but what a test sends.</summary>
	public static Game Quiet()
	{
		Game game = new Game("click PlayBtn", "wait 0.1");
		MenuVariables.AutoGenerate = false;
		return game;
	}

	/// <summary>Endless or story mode, by its menu button, with the scene loaded and started.</summary>
	public static Game Playing(string button = "EndlessBtn")
	{
		return new Game("click " + button, "wait 2.1");
	}
}
