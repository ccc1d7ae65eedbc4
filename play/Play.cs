// The start: does the engine's part for one level. It builds the level's scene in code, runs its
// frames, and hands the player's touches and the physics' contacts to the scripts, one command a
// line on standard input; after each, one line of what the player sees on standard output.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Play
{
	const string Usage = "usage: dotnet run --project Game.csproj -- gameplay LEVEL (1 to 20)\n   or: dotnet run --project Game.csproj -- parking LEVEL";

	public static void Main (string[] args)
	{
		bool rescue = args.Length == 2 && args [0] == "gameplay" && int.TryParse (args [1], out int number) && number >= 1 && number <= 20;
		if (!rescue && (args.Length != 2 || args [0] != "parking")) {
			Console.WriteLine (Usage);
			return;
		}
		Load (args [0], args [1]);
		Console.WriteLine (State ());
		for (string line; (line = Console.ReadLine ()) != null;) {
			if (line.Trim () == "") continue;
			if (Console.IsInputRedirected) Console.WriteLine ("> " + line.Trim ());
			Console.WriteLine (Run (line));
		}
	}

	/// <summary>Loads the level ("gameplay" or "parking") as the level selection or the level manager
	/// would leave it, and runs its first frame.</summary>
	public static void Load (string scene, string argument)
	{
		Application.Register ("gameplay", BuildRescue);
		Application.Register ("Parking", BuildFire);
		if (scene == "parking")
			MadLevelManager.MadLevel.arguments = argument;
		else
			PlayerPrefs.SetInt ("CurrentLevel", int.Parse (argument));
		Application.LoadLevel (scene == "parking" ? "Parking" : scene);
		Wait (1 / 60f);
	}

	/// <summary>The level's script while its scene is loaded, else null.</summary>
	public static MonoBehaviour Level { get { return level != null && !level.gameObject.unloaded ? level : null; } }
	static MonoBehaviour level;

	/// <summary>Runs one player command; answers what the player then sees, or why it was skipped.</summary>
	public static string Run (string line)
	{
		try {
			return Do (line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) ?? State ();
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException || e is NullReferenceException) {
			return "can't do \"" + line.Trim () + "\" here";
		}
	}

	static string Do (string[] w)
	{
		switch (w [0]) {
		case "wait":
			Wait (Number (w [1]));
			return null;
		case "speed":
			Slider slider = ((gameplay) Level).heliSpeed;
			if (!slider.enabled || !slider.gameObject.activeInHierarchy) return "the speed slider does not show";
			slider.value = Number (w [1]);
			return null;
		case "hold":
			gameplay g = (gameplay) Level;
			GameObject button = w [1] == "elongate" ? g.btn_ElongateRope : w [1] == "shorten" ? g.btn_ShortenRope : null;
			float seconds = Number (w [2]);
			if (button == null) return "no such button: " + w [1];
			if (!button.activeInHierarchy) return "the " + w [1] + " button does not show";
			Engine.Frame (1 / 60f, () => button.GetComponent<IPointerDownHandler> ().OnPointerDown (new PointerEventData ()));
			Wait (seconds - 1 / 60f);
			button.GetComponent<IPointerUpHandler> ().OnPointerUp (new PointerEventData ());
			return null;
		case "stick":
			float x = Number (w [1]), y = Number (w [2]), time = Number (w [3]);
			Input.axes ["Horizontal"] = x;
			Input.axes ["Vertical"] = y;
			Wait (time);
			Input.axes.Clear ();
			return null;
		case "touch":
			GameObject touching = GameObject.Find (w [1]), touched = GameObject.FindWithTag (w [2]);
			if (touching == null) return "no " + w [1] + " shows";
			if (touched == null) return "nothing tagged " + w [2] + " shows";
			Engine.Frame (1 / 60f, () => touching.SendMessage ("OnTriggerEnter", touched.GetComponent<Collider> ()));
			return null;
		case "tap":
			if (Level.GetType ().GetMethod (w [1], Type.EmptyTypes) == null) return "no such button: " + w [1];
			Engine.Call (Level, w [1], null);
			Wait (1 / 60f);
			return null;
		}
		return "unknown command: " + w [0];
	}

	static void Wait (float seconds)
	{
		for (int i = 0, frames = (int) Math.Round (seconds * 60); i < frames; i++)
			Engine.Frame (1 / 60f);
	}

	static float Number (string word) { return float.Parse (word, CultureInfo.InvariantCulture); }

	static string Text (float value) { return value.ToString ("0.###", CultureInfo.InvariantCulture); }

	/// <summary>The names of those that show, or "-".</summary>
	static string Shown (params GameObject[] objects)
	{
		string names = string.Join (",", objects.Where (o => o.activeInHierarchy).Select (o => o.name));
		return names == "" ? "-" : names;
	}

	public static string State ()
	{
		string prefs = " | prefs " + string.Join (" ", PlayerPrefs.stored.Select (p => p.Key + "=" + p.Value));
		return Application.loadedLevelName + (Level is gameplay g ? Show (g) : Level is Parking p ? Show (p) : "") + prefs;
	}

	/// <summary>A new object of the scene; an object with a tag gets a collider.</summary>
	static GameObject Obj (string name, GameObject parent = null, Vector3 localPosition = default, string tag = "Untagged", bool active = true)
	{
		GameObject o = new GameObject (name) { tag = tag };
		o.SetActive (active);
		if (parent != null) o.transform.SetParent (parent.transform);
		o.transform.localPosition = localPosition;
		if (tag != "Untagged") o.AddComponent<Collider> ();
		return o;
	}
}
