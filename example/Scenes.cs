// The game's scenes, which Unity's editor would hold, built in code and registered by build index:
// the objects that the scripts use, wired as the scripts read them. Missing art is nothing: objects
// are empty but for their components.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register ()
	{
		// Scene 0 holds only a Loading object with Loading1 on it; LevelTests expects the menu's
		// Main to show 0.1 seconds after scene 0 loads.
		Host.Register (0, () => Obj ("Loading").AddComponent<Loading1> ());
		Host.Register (1, Menu);
		Host.Register (2, Gameplay);
	}

	/// <summary>
	/// Parenting keeps the new object's world origin, so under a moved parent its localPosition
	/// comes out offset; Segment and Vehicles set localPosition afterwards for that reason. While
	/// Host builds a scene, creating and deactivating send no Awake or OnEnable; those come once
	/// the scene is built.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject (name);
		go.transform.parent = parent?.transform;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Takes the object and its children out of the scene's list, so Find, frames and waking skip
	/// them and only copies made by Instantiate come into play.
	/// </summary>
	static GameObject Asset (GameObject go)
	{
		Host.MarkAsset (go);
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
		// Level1 is interactable and stays out of the array; Level2 to Level5 start not
		// interactable, and LevelTests expects Level2 to turn interactable once level 1 is
		// completed.
		levels.AddComponent<LevelLockImages> ().levels = new [] { 2, 3, 4, 5 }.Select (n => Button ("Level" + n, levels, false)).ToArray ();
		GameObject environments = Obj ("Environments", menu, false);
		Button ("City", environments);
		// Each locked environment is a non-interactable button with a LockN child: Forest gets
		// Lock1, Desert Lock2 and Lake Lock3, and the locks, not the buttons, are handed to
		// MainMenu.
		GameObject[] locks = new [] { "Forest", "Desert", "Lake" }.Select ((env, i) => Obj ("Lock" + (i + 1), Button (env, environments, false))).ToArray ();
		mainMenu.purchas1 = locks [0];
		mainMenu.purchase2 = locks [1];
		mainMenu.purchase3 = locks [2];
		mainMenu.msg = Add<Text> ("Msg", environments);
		Obj ("Modes", menu, false);
		Obj ("Settings", menu, false);
		// LiveMenu is a root object, not one of Menu's children, so the child order above is
		// untouched; LevelTests expects its z to climb to about 840 and come back near its start
		// of 197.83.
		mainMenu.LiveMenu = Obj ("LiveMenu");
		mainMenu.LiveMenu.transform.position = new Vector3 (0, 0, 197.83f);
		mainMenu.LiveMenu.AddComponent<LiveMenu> ();
	}

	// The bike, its mirror, the environments, the traffic, the HUD, the intro and the panels; then
	// the assets: a road segment per mode and the traffic groups that TrafficCreator copies.
	static void Gameplay ()
	{
		GameObject bike = Obj ("Bike");
		var player = bike.AddComponent<PlayerScript> ();
		var control = bike.AddComponent<BikeControl> ();
		// Starts disabled; WriteText gets it below as obj.
		control.enabled = false;
		player.obj = bike.AddComponent<BikeAnimation> ();
		bike.AddComponent<SpeedController> ();
		// EnvironmentCreator and TrafficCreator sit on the bike, so they get the bike's touch
		// messages too, since Host.Touch sends to every component of both objects.
		var road = bike.AddComponent<EnvironmentCreator> ();
		var trafficCreator = bike.AddComponent<TrafficCreator> ();
		bike.AddComponent<PlayerLeftRight> ();
		// Host.Touch does nothing unless both objects have a Collider. The bike's is no trigger,
		// so road markers arrive as OnTriggerEnter and traffic, whose colliders are no triggers
		// either, as OnCollisionEnter unless something has made them triggers.
		bike.AddComponent<BoxCollider> ();
		// Two AudioSources: GetComponent<AudioSource> on the bike finds playerShout, the first
		// added.
		player.playerShout = bike.AddComponent<AudioSource> ();
		player.coinAudio = bike.AddComponent<AudioSource> ();
		player.sheild = Obj ("Shield", bike, false);
		player.FireParticals = Obj ("Fire", bike, false);
		GameObject player1 = Obj ("Player1", null, false), player2 = Obj ("Player2", null, false);
		// The mirror sits 2 up and 3 behind the origin with the bike as its target; LevelTests
		// expects it to face the bike.
		var mirror = Add<RearLookAt> ("Mirror", null);
		mirror.transform.position = new Vector3 (0, 2, -3);
		mirror.target = bike.transform;

		// Each environment is an inactive child of Environments with its own road segment; the
		// lake's road lies 2.6 higher.
		var environments = Obj ("Environments").AddComponent<LevelSeletion> ();
		road.nativeCity = Segment (environments.cityEnviron = Obj ("City", environments.gameObject, false));
		road.nativeForest = Segment (environments.forestEnviron = Obj ("Forest", environments.gameObject, false));
		road.nativeDesert = Segment (environments.DesertEnviron = Obj ("Desert", environments.gameObject, false));
		road.nativeLake = Segment (environments.lakeEnviron = Obj ("Lake", environments.gameObject, false), 2.6f);
		// The next segments are assets with a start trigger, so they stay out of the scene and
		// serve only as originals for copies.
		road.nextCity = Asset (Segment (null, 0, true));
		road.nextForest = Asset (Segment (null, 0, true));
		road.nextDesert = Asset (Segment (null, 0, true));
		road.nextLake = Asset (Segment (null, 2.6f, true));

		// Traffic is inactive, and so is each group under it, because Vehicles deactivates any
		// group that has a parent.
		GameObject traffic = Obj ("Traffic", null, false);
		GameObject gamePlayObject = Obj ("GamePlay");
		var trafficSelection = gamePlayObject.AddComponent<TrafficSelection> ();
		// The scene gets five level groups and an endless one; the assets repeat the names, Level1
		// to Level4 in trafficAraay and Level5Traffic apart. Assets are out of the scene's list,
		// so a Find by name meets only the scene's groups.
		trafficSelection.traffic = Enumerable.Range (1, 5).Select (n => Vehicles ("Level" + n + "Traffic", traffic)).ToArray ();
		trafficSelection.endlessTraffic = Vehicles ("EndlessTraffic", traffic);
		trafficCreator.trafficAraay = Enumerable.Range (1, 4).Select (n => Asset (Vehicles ("Level" + n + "Traffic", null))).ToArray ();
		trafficCreator.endlessTraffic = Asset (Vehicles ("EndlessTraffic", null));
		trafficCreator.traffic = Asset (Vehicles ("Level5Traffic", null));

		var gamePlay = gamePlayObject.AddComponent<GamePlay> ();
		gamePlayObject.AddComponent<AudioSource> ();
		// The timer starts disabled, and its text reads 60 until something changes it.
		var timer = Add<TimerTest> ("Timer", null);
		timer.enabled = false;
		player.levelTime = timer;
		timer.myslider = Add<Slider> ("TimeSlider", null);
		// GamePlay gets the slider's and the text's GameObjects, TimerTest the components
		// themselves.
		gamePlay.timeSlider = timer.myslider.gameObject;
		timer.levelTime = Add<Text> ("TimeText", null);
		timer.levelTime.text = "60";
		gamePlay.timeText = timer.levelTime.gameObject;
		player.coins = Add<Text> ("Coins", null);

		var intro = Obj ("Intro").AddComponent<WriteText> ();
		intro.TextPanel = Obj ("IntroPanel", intro.gameObject);
		intro.textArea = Add<Text> ("IntroText", intro.TextPanel);
		// TypeWriter and GameSound start inactive under Intro; GameSound is also the player's
		// gameSound, whose volume LevelTests expects at 0.2 after traffic is hit.
		intro.typeWriterSoud = Add<AudioSource> ("TypeWriter", intro.gameObject, false).gameObject;
		player.gameSound = Add<AudioSource> ("GameSound", intro.gameObject, false);
		intro.mysound = player.gameSound.gameObject;
		intro.player1 = player1;
		intro.player2 = player2;
		intro.traffic = traffic;
		intro.obj = control;
		intro.myTimer = timer;
		intro.strings = new [] {
			"Ride through the traffic for 60 seconds.",
			"Pick up time to keep the clock going for 100 seconds.",
			"Pick up shields to keep the clock going for 100 seconds.",
			"Pick up time for 100 seconds, and coins on the way.",
			"Ride through the traffic for 120 seconds.",
			"Ride as far as you can." };

		gamePlay.pausePanel = Obj ("Pause", null, false);
		gamePlay.pausePanel.AddComponent<SoundController> ();
		gamePlay.pausePanel.AddComponent<BannerAds> ();
		// One inactive Complete object serves both GamePlay and TimerTest, and its own Text is
		// LevelCompleteText's myText, the one LevelTests reads.
		GameObject complete = gamePlay.levelComplete = timer.levelCompletePanel = Obj ("Complete", null, false);
		complete.AddComponent<LevelCompleteText> ().myText = complete.AddComponent<Text> ();
		complete.AddComponent<LevelLock> ();
		complete.AddComponent<LevelCompleteAds> ();
		// Fail is likewise shared by PlayerScript and TimerTest, and its Text is both failText and
		// reason, so either one's message lands on the same Text.
		GameObject fail = player.levelFail = timer.LevelFailPanel = Obj ("Fail", null, false);
		fail.AddComponent<LevelFailADs> ();
		player.failText = timer.reason = fail.AddComponent<Text> ();
		gamePlay.ReviewPanel = Obj ("Review", null, false);
	}

	// A road segment: trigger colliders for the next segment, the traffic and the pickups, and for
	// the assets' copies a "start" trigger at their beginning.
	static GameObject Segment (GameObject parent, float height = 0, bool start = false)
	{
		GameObject segment = Obj ("Road", parent);
		segment.transform.position = new Vector3 (0, height, 0);
		// Marker offsets along z from the segment: traffic at -50, three coins 10 apart from -100,
		// time at -150, shield at -200, fire at -250 and next at -400. Each marker is named after
		// its tag.
		var triggers = new [] { ("traffic", -50), ("coin", -100), ("coin", -110), ("coin", -120), ("time", -150), ("shield", -200), ("fire", -250), ("next", -400) };
		// Prepend puts start first among the children, at the segment's own z.
		foreach (var (tag, z) in start ? triggers.Prepend (("start", 0)) : triggers) {
			GameObject trigger = Obj (tag, segment);
			trigger.tag = tag;
			trigger.transform.localPosition = new Vector3 (0, 0, z);
			// Every marker is a trigger, so touching one sends OnTriggerEnter rather than
			// OnCollisionEnter.
			trigger.AddComponent<BoxCollider> ().isTrigger = true;
			// Coins get RotateCheckpoint with rotateY set; LevelTests expects a coin's rotation to
			// have left identity after one touch.
			if (tag == "coin")
				trigger.AddComponent<RotateCheckpoint> ().rotateY = true;
		}
		return segment;
	}

	// A traffic group: three vehicles that fail the ride on contact. Off in the scene, where
	// TrafficSelection picks one; on as an asset, so that its copies are.
	static GameObject Vehicles (string name, GameObject parent)
	{
		// A group is active only as an asset, that is, when it has no parent.
		GameObject group = Obj (name, parent, parent == null);
		for (int i = 1; i <= 3; i++) {
			GameObject vehicle = Obj ("Vehicle" + i, group);
			vehicle.tag = "fail";
			// The vehicles sit across x at -2, 0 and 2 and back along z at -120, -240 and -360.
			vehicle.transform.localPosition = new Vector3 (i * 2 - 4, 0, -120 * i);
			// Non-trigger colliders tagged fail, so touching one sends OnCollisionEnter;
			// LevelTests expects the shield to turn them into triggers.
			vehicle.AddComponent<BoxCollider> ();
		}
		return group;
	}
}
