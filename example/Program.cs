using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity plays: starts on the splash scene and turns typed commands, one a line,
/// into taps, keys, contacts and frames. Each command plays one frame after it.
/// </summary>
public static class Player
{
	public static void Main ()
	{
		Scenes.Register ();
		StandInHost.UsePrefsFile (Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "playerprefs.txt");
		// Index 2 is Splash because Register lists MainMenu, scene2 and Splash in that order;
		// Start waits for the first Frame.
		StandInHost.LoadScene (2);
		string line;
		while (!StandInHost.QuitRequested && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Do (line);
		// As Unity does when the app closes.
		PlayerPrefs.Save ();
	}

	public static void Do (string line)
	{
		// Only the first space splits, so for "show" the name stays null (show everything), and
		// for "wait 1.5" it is "1.5".
		string[] words = line.Trim ().Split (' ', 2);
		string name = words.Length > 1 ? words [1].Trim () : null;
		switch (words [0]) {
		case "click":
			Button b = Control (name);
			if (b != null)
				b.onClick.Invoke ();
			break;
		case "down":
		case "up":
			Button h = Control (name);
			// "down" sends true and "up" sends false to the handler that Scenes.holds keeps for
			// that button.
			if (h != null && Scenes.holds.ContainsKey (h))
				Scenes.holds [h] (words [0] == "down");
			else if (h != null)
				Console.WriteLine (name + " is not a hold control");
			break;
		case "key":
			if (name == "Escape" || name == "B")
				StandInHost.Press (Enum.Parse<KeyCode> (name));
			else
				Console.WriteLine ("key takes Escape or B");
			break;
		case "touch":
			GameObject body = GameObject.FindGameObjectWithTag ("OurPlayer");
			GameObject other = StandInHost.ActiveObjects ().FirstOrDefault (g => g.name == name);
			if (body == null || other == null)
				Console.WriteLine ("nothing to touch: " + name);
			else
				StandInHost.Touch (body, other);
			break;
		case "wait":
			// The invariant culture reads 1.5 with a dot in any locale; Run rounds 1.5 / 0.02 to
			// 75 frames.
			if (float.TryParse (name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				StandInHost.Run (seconds);
			else
				Console.WriteLine ("wait takes seconds, such as wait 1.5");
			break;
		case "show":
			Show (name);
			break;
		case "":
			return;
		default:
			Console.WriteLine ("unknown command: " + words [0]);
			return;
		}
		StandInHost.Frame ();
	}

	/// <summary>The active, interactable button of that name, or null when there is none.</summary>
	static Button Control (string name)
	{
		// Names repeat, such as home and restart on several panels; the first active, interactable
		// match in ActiveObjects order wins.
		Button b = StandInHost.ActiveObjects ().Where (g => g.name == name)
			.Select (g => g.GetComponent<Button> ()).FirstOrDefault (x => x != null && x.interactable);
		if (b == null)
			Console.WriteLine ("no active, interactable button " + name);
		return b;
	}

	/// <summary>Prints the active objects (under one of that name) with what they show.</summary>
	static void Show (string under)
	{
		Console.WriteLine ("scene " + StandInHost.SceneName);
		foreach (GameObject g in StandInHost.ActiveObjects ()) {
			int depth = 0;
			// An object prints if it or any ancestor has that name; depth counts its ancestors for
			// the two-space indent.
			bool inside = under == null || g.name == under;
			for (Transform t = g.transform.parent; t != null; t = t.parent, depth++)
				inside |= t.name == under;
			if (!inside)
				continue;
			string line = new string (' ', 2 * depth) + g.name;
			if (g.GetComponent<Text> () != null)
				line += " \"" + g.GetComponent<Text> ().text + "\"";
			if (g.GetComponent<Slider> () != null)
				line += " slider " + g.GetComponent<Slider> ().value.ToString ("0.00", CultureInfo.InvariantCulture);
			if (g.GetComponent<Image> () != null)
				line += " sprite " + g.GetComponent<Image> ().sprite?.name;
			if (g.GetComponent<Button> () != null)
				line += g.GetComponent<Button> ().interactable ? " [button]" : " [button, locked]";
			if (g.GetComponent<Renderer> () != null)
				line += " material " + g.GetComponent<Renderer> ().material.name;
			Console.WriteLine (line);
		}
	}
}
