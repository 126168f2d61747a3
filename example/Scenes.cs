// The game's scenes, which Unity's editor would hold, built in code and registered by build index
// (shared/design.md, "The scenes"): the objects that the scripts use, wired as the scripts read
// them. Missing art is nothing: objects are empty but for their components.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register ()
	{
		Host.Register (0, () => Obj ("Loading").AddComponent<Loading1> ());
		Host.Register (1, Menu);
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject (name);
		go.transform.parent = parent?.transform;
		go.SetActive (active);
		return go;
	}

	static T Add<T> (string name, GameObject parent, bool active = true) where T : Component
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	static GameObject Button (string name, GameObject parent, bool interactable = true)
	{
		GameObject go = Obj (name, parent);
		go.AddComponent<Button> ().interactable = interactable;
		return go;
	}

	// Menu's children in the order that MainMenu's comments give: 0 loading, 1 main, 2 levels,
	// 3 environments, 4 mode select, 5 settings.
	static void Menu ()
	{
		GameObject menu = Obj ("Menu");
		var mainMenu = menu.AddComponent<MainMenu> ();
		menu.AddComponent<AudioSource> ();
		Obj ("Loading", menu, false);
		GameObject main = Obj ("Main", menu);
		mainMenu.SoundOn = Obj ("SoundOn", main);
		mainMenu.SoundOff = Obj ("SoundOff", main);
		mainMenu.coins = Add<Text> ("Coins", main);
		GameObject levels = Obj ("Levels", menu, false);
		Button ("Level1", levels);
		levels.AddComponent<LevelLockImages> ().levels = new [] { 2, 3, 4, 5 }.Select (n => Button ("Level" + n, levels, false)).ToArray ();
		GameObject environments = Obj ("Environments", menu, false);
		Button ("City", environments);
		GameObject[] locks = new [] { "Forest", "Desert", "Lake" }.Select ((env, i) => Obj ("Lock" + (i + 1), Button (env, environments, false))).ToArray ();
		mainMenu.purchas1 = locks [0];
		mainMenu.purchase2 = locks [1];
		mainMenu.purchase3 = locks [2];
		mainMenu.msg = Add<Text> ("Msg", environments);
		Obj ("Modes", menu, false);
		Obj ("Settings", menu, false);
		mainMenu.LiveMenu = Obj ("LiveMenu");
		mainMenu.LiveMenu.transform.position = new Vector3 (0, 0, 197.83f);
		mainMenu.LiveMenu.AddComponent<LiveMenu> ();
	}
}
