// What every test starts from: a fresh player's state, the example's scenes, and the example's
// commands to play them.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play
{
	// What the game printed on the screen (standard output) during the test.
	protected readonly StringWriter screen = new StringWriter ();

	protected Play ()
	{
		Console.SetOut (screen);
		Console.SetError (TextWriter.Null);
		PlayerPrefs.DeleteAll ();
		AudioListener.volume = 1;
		AudioListener.pause = false;
		Time.timeScale = 1;
		Host.quit = false;
		AdsManager.Instance = new AdsManager ();
		MainMenu.isNext1 = MainMenu.isNext2 = false;
		Scenes.Register ();
	}

	protected static void Do (params string[] lines)
	{
		foreach (string line in lines)
			Program.Do (line);
	}

	// Opens the gameplay scene with the menu's statics set as choosing a level (1 to 5) or an
	// environment sets them, and the sound setting that the menu keeps.
	protected static void Ride (int level, MainMenu.mode mode = MainMenu.mode.City, int soundNo = 1)
	{
		MainMenu.isLevels = level > 0;
		MainMenu.levelNo = level;
		MainMenu.myMode = mode;
		MainMenu.soundNo = soundNo;
		SceneManager.LoadScene (2);
		Program.Wait (Program.frame);
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	protected static bool Shown (string name)
	{
		return Find (name) != null;
	}

	protected static string TextOf (string name)
	{
		return Find (name).GetComponent<Text> ().text;
	}

	protected static bool Interactable (string name)
	{
		return Find (name).GetComponent<Button> ().interactable;
	}
}
