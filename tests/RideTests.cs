// Opening a level or an environment and riding it, played as the example plays them: from the
// menu's clicks, or from scene 2 with the statics that the menu sets.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives gameplay in scene 2 in one of two ways. Either it clicks through the menu and waits out
/// the loading panel, or it calls Play.Ride, which sets MainMenu's statics directly and loads the
/// scene. Checks cover the active environment and traffic, the intro's typed goal and when it hands
/// control to the bike, the speed-limit schedule, road and traffic copies made on trigger touches,
/// and steering. Copies are found in Host.sceneObjects by their "(Clone)" names.
/// </summary>
public class RideTests : Play
{
	/// <summary>
	/// Unity names an instantiated copy after its prefab plus "(Clone)", so this match excludes the
	/// original object.
	/// </summary>
	static GameObject[] Copies (string name)
	{
		return Host.sceneObjects.Where (o => o.name == name + "(Clone)").ToArray ();
	}

	[Fact]
	public void A_mission_level_opens_after_its_loading_panel ()
	{
		Program.Start ();
		Do ("click Menu MenuSelection play", "click Menu MenuSelection mission", "click Menu MenuSelection level3");
		Assert.Equal (3, MainMenu.levelNo);
		Assert.True (Shown ("Loading"));
		Assert.Contains ("large banner bottom right", AdsManager.Instance.banners);
		// Scene 2 opens between 4.9 and 5.1 seconds after the level click, as the two waits
		// bracket it.
		Do ("wait 4.9");
		Assert.Equal (1, Host.scene);
		Do ("wait 0.2");
		Assert.Equal (2, Host.scene);
		// Level 3 plays in the Desert environment.
		Assert.True (Shown ("Desert"));
	}

	[Fact]
	public void An_endless_environment_opens_the_same_way ()
	{
		Program.Start ();
		// The 5.1-second wait passes the same loading delay that the mission test measures.
		Do ("click Menu MenuSelection play", "click Menu MenuSelection endless", "click Menu MenuSelection lake", "wait 5.1");
		Assert.Equal (MainMenu.mode.Lake, MainMenu.myMode);
		Assert.Equal (2, Host.scene);
		Assert.True (Shown ("Lake"));
	}

	[Theory]
	[InlineData (3, MainMenu.mode.City, "Desert", "Level3Traffic", true)]
	[InlineData (2, MainMenu.mode.City, "Forest", "Level2Traffic", true)]
	[InlineData (0, MainMenu.mode.Forest, "Forest", "EndlessTraffic", false)]
	[InlineData (5, MainMenu.mode.City, "City", "Level5Traffic", false)]
	[InlineData (0, MainMenu.mode.Desert, "Desert", "EndlessTraffic", false)]
	public void Gameplay_sets_up_the_environment_traffic_and_clock (int level, MainMenu.mode mode, string environment, string traffic, bool slider)
	{
		// A banner is shown before riding, so the empty list at the end proves that gameplay
		// removes banners left over from the menu.
		AdsManager.Instance.ShowAdmobSmallBannerTopLeft ();
		Ride (level, mode);
		Assert.True (Shown (environment));
		// Only one environment is active: level 2 uses Forest, level 3 Desert and level 5 City,
		// while endless uses the mode passed in.
		Assert.Equal (new [] { environment }, new [] { "City", "Forest", "Desert", "Lake" }.Where (Shown));
		Assert.Equal (traffic, Find ("Bike").GetComponent<TrafficCreator> ().traffic.name);
		Do ("click Intro closePanel");
		// Traffic objects appear only after the intro closes, and then only the one that
		// TrafficCreator names.
		Assert.Equal (new [] { traffic }, new [] { "Level1Traffic", "Level2Traffic", "Level3Traffic", "Level4Traffic", "Level5Traffic", "EndlessTraffic" }.Where (Shown));
		// The time slider shows for levels 2 and 3 but not for level 5 or endless. The time text
		// shows for any level above 0.
		Assert.Equal (slider, Shown ("TimeSlider"));
		Assert.Equal (level > 0, Shown ("TimeText"));
		Assert.Empty (AdsManager.Instance.banners);
	}

	[Theory]
	[InlineData (0, 0f)]
	[InlineData (1, 1f)]
	[InlineData (2, 0.5f)]
	public void Gameplay_takes_the_volume_from_soundNo (int soundNo, float volume)
	{
		// Starting from 0.5 shows that soundNo 0 and 1 overwrite the volume, while soundNo 2
		// leaves it at 0.5.
		AudioListener.volume = 0.5f;
		Ride (0, soundNo: soundNo);
		Assert.Equal (volume, AudioListener.volume);
	}

	[Fact]
	public void The_intro_types_the_goal_then_starts_the_level ()
	{
		Ride (1);
		string goal = Find ("Intro").GetComponent<WriteText> ().strings [0];
		// After 0.3 seconds two characters are typed, and the full goal takes about 0.1 seconds
		// per character.
		Do ("wait 0.3");
		Assert.Equal (goal.Substring (0, 2), TextOf ("IntroText"));
		Program.Wait (goal.Length * 0.1f);
		Assert.Equal (goal, TextOf ("IntroText"));
		// Bike input stays off while the goal is being typed.
		Assert.False (Find ("Bike").GetComponent<BikeControl> ().enabled);
		// Two seconds after the goal is complete, the intro closes and game sound, traffic,
		// Player1, bike control and the timer all start.
		Do ("wait 2");
		Assert.False (Shown ("IntroPanel"));
		Assert.True (Shown ("GameSound") && Shown ("Traffic") && Shown ("Player1"));
		Assert.True (Find ("Bike").GetComponent<BikeControl> ().enabled);
		Assert.True (Find ("Timer").GetComponent<TimerTest> ().enabled);
		// Player1 gives way to Player2 two seconds later.
		Do ("wait 2");
		Assert.False (Shown ("Player1"));
		Assert.True (Shown ("Player2"));
	}

	[Fact]
	public void Endless_types_the_sixth_sentence_and_closePanel_starts_at_once ()
	{
		Ride (0);
		Do ("wait 1");
		// Endless types strings[5], so one second in, the text is a prefix of that sentence.
		Assert.StartsWith (TextOf ("IntroText"), Find ("Intro").GetComponent<WriteText> ().strings [5]);
		Do ("click Intro closePanel");
		Assert.False (Shown ("IntroPanel"));
		Assert.True (Shown ("Traffic") && Shown ("Player1"));
		Assert.True (Find ("Bike").GetComponent<BikeControl> ().enabled);
		// Endless keeps the timer off.
		Assert.False (Find ("Timer").GetComponent<TimerTest> ().enabled);
		// The typing stops: it doesn't start the level again once Player1 is gone.
		var log = new System.IO.StringWriter ();
		// Errors go to a fresh writer so the test can see that nothing later reports a destroyed
		// object.
		System.Console.SetError (log);
		Do ("wait 4");
		Assert.DoesNotContain ("destroyed", log.ToString ());
	}

	[Theory]
	[InlineData (1, 50, 90, 100)]
	[InlineData (0, 280, 170, 180)]
	public void The_speed_limit_rises_on_its_schedule (int level, float last, float before, float after)
	{
		Ride (level);
		BikeControl.BikeSetting bike = Find ("Bike").GetComponent<BikeControl> ().bikeSetting;
		// The limit starts at 60 and rises on a schedule. Level 1 reads 90 just before 50 s and
		// 100 just after, and endless reads 170 before 280 s and 180 after.
		Assert.Equal (60, bike.LimitForwardSpeed);
		Program.Wait (last - 0.1f);
		Assert.Equal (before, bike.LimitForwardSpeed);
		Do ("wait 0.2");
		Assert.Equal (after, bike.LimitForwardSpeed);
	}

	[Fact]
	public void Next_places_a_segment_further_on_and_start_destroys_the_one_behind ()
	{
		Ride (1);
		GameObject native = Find ("Road");
		Do ("touch next", "touch start");
		Assert.True (native == null);
		Do ("touch next");
		// Each next places a copy 500 further along negative z, at −500 and then −1000. Each start
		// removes the copy behind the bike.
		Assert.Equal (new [] { -500f, -1000f }, Copies ("Road").Select (o => o.transform.position.z));
		Do ("touch start");
		Assert.Equal (new [] { -1000f }, Copies ("Road").Select (o => o.transform.position.z));
	}

	[Fact]
	public void Lake_segments_are_longer_and_higher ()
	{
		Ride (0, MainMenu.mode.Lake);
		Do ("touch next");
		// The Lake copy sits at y 2.6 and z −730.4, so Lake segments step 730.4 instead of 500 and
		// lie higher.
		Assert.Equal (new Vector3 (0, 2.6f, -730.4f), Copies ("Road").Single ().transform.position);
	}

	[Fact]
	public void A_traffic_trigger_copies_the_traffic_ahead_of_the_bike ()
	{
		Ride (2, MainMenu.mode.City);
		Do ("touch traffic");
		// The bike is at z −50 at the trigger, and the traffic copy lands 486.26 beyond that, with
		// fixed x and y offsets.
		Assert.Equal (-50, Find ("Bike").transform.position.z);
		Assert.Equal (new Vector3 (-10.103f, -8.581f, -50 - 486.26f), Copies ("Level2Traffic").Single ().transform.position);
	}

	[Theory]
	[InlineData ("RightPointerDown", -1)]
	[InlineData ("leftPointerDown", 1)]
	public void Steering_slides_the_bike_to_the_riders_side_and_stops_at_the_edge (string button, int side)
	{
		Ride (0);
		// RightPointerDown moves the bike toward −x and leftPointerDown toward +x, about one unit
		// in 0.98 s. Twenty seconds later it has stopped at ±6.
		Do ("click Bike " + button, "wait 0.98");
		Assert.Equal (side, Find ("Bike").transform.position.x, 2);
		Do ("wait 20");
		Assert.Equal (side * 6, Find ("Bike").transform.position.x, 1);
	}
}
