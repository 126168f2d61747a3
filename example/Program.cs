// The example host: plays Unity's part for the game's scripts. It builds the scenes, loads index 0,
// runs frames and takes a player's commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// One simulated frame in seconds: Wait turns seconds into whole frames of this length, so 0.1
	/// seconds runs 5 frames.
	/// </summary>
	public const float frame = 0.02f;

	public static void Main ()
	{
		Start ();
		string line;
		// Reading stops at the end of input or once Application.Quit has set Host.quit; the flag
		// is checked only between command lines.
		while (!Host.quit && (line = Console.ReadLine ()) != null)
			Do (line);
	}

	/// <summary>Registers the scenes and loads build index 0, as the player does on launch.</summary>
	public static void Start ()
	{
		Scenes.Register ();
		// LoadScene only records the index; the scene is built at the start of the next frame,
		// which the Wait below runs.
		SceneManager.LoadScene (0);
		Wait (0.1f);
	}

	public static void Wait (float seconds)
	{
		// The count is rounded to the nearest frame: 2.1 seconds runs 105 frames, and a wait under
		// half a frame, such as 0.005 seconds, runs none.
		for (int i = 0; i < Math.Round (seconds / frame); i++)
			Host.Frame (frame);
	}

	/// <summary>Takes one command line; each but show and wait takes a frame.</summary>
	public static void Do (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank or all-space line gives the empty verb, which matches no branch and prints
		// nothing.
		string verb = w.Length > 0 ? w [0] : "";
		// GameObject.Find sees only active objects. The fourth word, if any, goes as an int when
		// it parses and as the raw string otherwise, so "click Menu MenuSelection play" sends the
		// string play to every component of Menu.
		if (verb == "click" && w.Length >= 3 && GameObject.Find (w [1]) is GameObject target) {
			target.SendMessage (w [2], w.Length < 4 ? null : int.TryParse (w [3], out int n) ? n : w [3]);
			Host.Frame (frame);
		} else if (verb == "touch" && w.Length == 2 && GameObject.Find ("Bike") is GameObject bike
			&& GameObject.FindGameObjectsWithTag (w [1]).FirstOrDefault () is GameObject other) {
			// The bike takes the other object's z but keeps its x and y, then both objects get the
			// touch messages; the other is the first active object with that tag, in creation
			// order.
			Vector3 p = bike.transform.position;
			bike.transform.position = new Vector3 (p.x, p.y, other.transform.position.z);
			Host.Touch (bike, other);
			Host.Frame (frame);
		} else if (verb == "key" && w.Length == 2 && Enum.TryParse (w [1], out KeyCode key)) {
			// Host clears held keys at the end of each frame, so the key counts for this one frame
			// only.
			Host.Hold (key);
			Host.Frame (frame);
		} else if (verb == "wait" && w.Length == 2 && float.TryParse (w [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			Wait (seconds);
		else if (verb == "show")
			Show ();
		else if (verb != "")
			Console.WriteLine ("can't take \"" + line + "\": no such command, object or tag");
	}

	/// <summary>
	/// Prints the scene, then each active object as its parent path, such as Menu/Main/Coins, with
	/// its world position and what its Text, Slider or Button shows.
	/// </summary>
	static void Show ()
	{
		Console.WriteLine (FormattableString.Invariant ($"scene {Host.scene}, time {Time.time:F2}, timeScale {Time.timeScale}"));
		foreach (GameObject o in Host.sceneObjects.Where (o => o.activeInHierarchy)) {
			string path = o.name;
			for (Transform t = o.transform.parent; t != null; t = t.parent)
				path = t.gameObject.name + "/" + path;
			string seen = "";
			if (o.GetComponent<Text> () is Text text)
				seen += " text \"" + text.text + "\" " + text.color;
			if (o.GetComponent<Slider> () is Slider slider)
				seen += " slider " + slider.value.ToString ("F2", CultureInfo.InvariantCulture);
			if (o.GetComponent<Button> () is Button button)
				seen += button.interactable ? " button" : " button, not interactable";
			Console.WriteLine ("  " + path + " " + o.transform.position + seen);
		}
	}
}
