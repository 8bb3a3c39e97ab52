using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh game: every static back to its first value, an empty PlayerPrefs store,
/// the example's build list, and the log captured. It then plays as the example's typed commands do.
/// </summary>
public abstract class GameTest
{
	protected StringWriter log = new StringWriter ();
	static Dictionary<FieldInfo, object> first;

	protected GameTest ()
	{
		if (first == null)
			first = typeof(MainMenu).Assembly.GetTypes ().Concat (typeof(Scenes).Assembly.GetTypes ())
				.Where (t => !t.Name.StartsWith ("<") && !t.IsGenericTypeDefinition)
				.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where (f => !f.IsLiteral && !f.IsInitOnly).ToDictionary (f => f, f => f.GetValue (null));
		// Arrays start again as first copied, other collections empty as they began.
		foreach (KeyValuePair<FieldInfo, object> f in first)
			f.Key.SetValue (null, f.Value is Array a ? a.Clone () : f.Value is IEnumerable && !(f.Value is string) ? Activator.CreateInstance (f.Key.FieldType) : f.Value);
		Console.SetOut (log);
		Scenes.Register ();
	}

	protected const int Menu = 0, Level = 1, Splash = 2;

	/// <summary>Loads a scene and plays its first frame.</summary>
	protected void Open (int scene)
	{
		StandInHost.LoadScene (scene);
		StandInHost.Frame ();
	}

	/// <summary>Opens the level scene on this level and bike, as the menu leaves them, past the countdown.</summary>
	protected void Race (int level = 1, int bike = 0)
	{
		MainMenu.CurrentLevel = level;
		MainMenu.CurrentBike = bike;
		Open (Level);
		Play ("wait 3.5");
	}

	protected void Play (params string[] commands)
	{
		foreach (string c in commands)
			Player.Do (c);
	}

	protected static GameObject Find (string name)
	{
		return StandInHost.ActiveObjects ().FirstOrDefault (g => g.name == name);
	}

	protected static bool Shown (string name)
	{
		return Find (name) != null;
	}

	protected static string TextOf (string name)
	{
		return Find (name).GetComponent<Text> ().text;
	}

	protected static float Bar ()
	{
		return Find ("bar").GetComponent<Slider> ().value;
	}

	protected string Log ()
	{
		return log.ToString ();
	}
}
