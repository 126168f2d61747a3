// Playing a level through: pickups, crashes, the clock, the complete and fail panels, the pause
// menu and the moving scenery.
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Looked up on every read, so it follows the Timer of whatever scene is loaded.
	/// </summary>
	static TimerTest Clock { get { return Find ("Timer").GetComponent<TimerTest> (); } }

	static bool Triggers ()
	{
		// All is true for an empty set, so this holds when no fail object is active; the asserts
		// that expect false need active traffic.
		return GameObject.FindGameObjectsWithTag ("fail").All (v => v.GetComponent<BoxCollider> ().isTrigger);
	}

	[Fact]
	public void Pickups_add_coins_time_and_a_shield_that_traffic_passes_through ()
	{
		Ride (1);
		Do ("click Intro closePanel", "touch coin", "touch coin");
		Assert.Equal ("2", TextOf ("Coins"));
		Assert.True (Find ("Bike").GetComponent<PlayerScript> ().coinAudio.isPlaying);
		float time = Clock.timer;
		Do ("touch time");
		// The time pickup adds 10 seconds on level 1, compared to one decimal place.
		Assert.Equal (time + 10, Clock.timer, 1);
		Do ("touch shield", "touch fail");
		Assert.True (Shown ("Shield") && Triggers ());
		// The second shield pickup, 3 seconds in, keeps the shield up: still shown 3 seconds later
		// and gone 5.1 seconds after that pickup.
		Do ("wait 3", "touch shield", "wait 3");
		Assert.False (Shown ("Fail"));
		Assert.True (Shown ("Shield"));
		Do ("wait 2.1");
		Assert.False (Shown ("Shield") || Triggers ());
	}

	[Fact]
	public void On_level_3_the_shield_is_on_and_a_shield_pickup_gives_five_seconds ()
	{
		Ride (3);
		Do ("click Intro closePanel");
		Assert.True (Shown ("Shield") && PlayerScript.isSheild);
		float time = Clock.timer;
		Do ("touch shield");
		Assert.Equal (time + 5, Clock.timer, 1);
		// Lower-case shield is the road's pickup, which must be gone after the touch; Shield is
		// the bike's child.
		Assert.False (Shown ("shield"));
	}

	[Theory]
	[InlineData ("fail", "you hitted traffic.", "Traffic")]
	[InlineData ("fire", "you hitted Mines.", "Fire")]
	public void A_crash_fails_the_ride_two_seconds_later (string tag, string reason, string seen)
	{
		Ride (1);
		// The Fail panel must come between 1.9 and 2.1 seconds after the crash, while the Traffic
		// or Fire object already shows.
		Do ("click Intro closePanel", "touch " + tag, "wait 1.9");
		Assert.True (Shown (seen));
		Assert.False (Shown ("Fail"));
		Do ("wait 0.2");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (reason, TextOf ("Fail"));
		Assert.Equal ("level failed ad", AdsManager.Instance.lastFullScreenAd);
	}

	[Fact]
	public void Hitting_traffic_drops_the_game_sound_and_the_rider_shouts ()
	{
		Ride (1);
		Do ("click Intro closePanel", "touch fail");
		Assert.Equal (0.2f, Find ("GameSound").GetComponent<AudioSource> ().volume);
		Assert.True (Find ("Bike").GetComponent<PlayerScript> ().playerShout.isPlaying);
		Assert.Contains ("the rider falls", screen.ToString ());
	}

	[Theory]
	[InlineData (1, 60, "Complete", "Level is Completed: Coins = 0")]
	[InlineData (5, 120, "Complete", "your have completed this level")]
	[InlineData (2, 20, "Fail", "Time has been over.")]
	[InlineData (3, 20, "Fail", "Shield has been Epired. Don't miss Shields")]
	public void The_clock_ends_the_level_at_00 (int level, float seconds, string panel, string text)
	{
		Ride (level);
		Do ("click Intro closePanel");
		// For level 1 with 60 seconds: 49 seconds bring the clock to 11, 1.1 more turn it red, 9
		// more reach 59.1 with no panel, and the last second, to 60.1, shows the panel.
		Program.Wait (seconds - 11);
		Assert.Equal ("11", TextOf ("TimeText"));
		Assert.NotEqual (Color.red, Find ("TimeText").GetComponent<UnityEngine.UI.Text> ().color);
		Do ("wait 1.1");
		Assert.Equal (Color.red, Find ("TimeText").GetComponent<UnityEngine.UI.Text> ().color);
		Do ("wait 9");
		Assert.False (Shown ("Complete") || Shown ("Fail"));
		Do ("wait 1");
		Assert.Equal (text, TextOf (panel));
		Assert.Equal (0, Time.timeScale);
	}

	[Theory]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (4)]
	public void Levels_2_to_4_complete_when_the_slider_empties_first (int level)
	{
		Ride (level);
		Do ("click Intro closePanel");
		// A clock of 200 can't run out first, so the slider decides: it must empty between 99.9
		// and 100.1 seconds.
		Clock.timer = 200;
		Do ("wait 99.9");
		Assert.False (Shown ("Complete"));
		Do ("wait 0.2");
		Assert.True (Shown ("Complete"));
		Assert.Equal (0, Time.timeScale);
	}

	[Theory]
	[InlineData (1, "Level is Completed: Coins = 3", 8)]
	[InlineData (4, "Level is Completed: Coins = 3", 8)]
	[InlineData (2, "your have completed this level", 5)]
	public void Complete_says_how_the_level_went_and_saves_coins_and_the_next_level (int level, string text, int saved)
	{
		// 5 saved coins plus 3 picked up give 8 on levels 1 and 4; level 2 expects the 5
		// unchanged.
		PlayerPrefs.SetInt ("coins", 5);
		Ride (level);
		Do ("click Intro closePanel", "touch coin", "touch coin", "touch coin");
		// Level 1 completes at 00, levels 2 to 4 when the slider empties.
		Clock.timer = level == 1 ? 0.1f : 100;
		Clock.myslider.value = 0;
		// 0.1 seconds is enough for either ending, since level 1's clock has only 0.1 left.
		Do ("wait 0.1");
		Assert.Equal (text, TextOf ("Complete"));
		Assert.Equal (saved, PlayerPrefs.GetInt ("coins"));
		// The next level is saved, so 2 after level 1.
		Assert.Equal (level + 1, PlayerPrefs.GetInt ("levels"));
		Assert.Equal ("levelcomplete ad", AdsManager.Instance.lastFullScreenAd);
	}

	[Fact]
	public void The_saved_level_never_falls ()
	{
		PlayerPrefs.SetInt ("levels", 4);
		Ride (1);
		// Later is called directly; with 4 saved, finishing level 1 must not lower it to 2.
		Find ("GamePlay").GetComponent<GamePlay> ().Later ();
		Assert.Equal (4, PlayerPrefs.GetInt ("levels"));
	}

	[Fact]
	public void Level_one_played_from_the_menu_unlocks_level_two ()
	{
		Program.Start ();
		// From the menu: play, mission, then level1, 5.1 seconds for the load, three coins, 61
		// seconds to pass the 60-second clock, then Next back to the menu's level list.
		Do ("click Menu MenuSelection play", "click Menu MenuSelection mission", "click Menu MenuSelection level1", "wait 5.1",
			"click Intro closePanel", "touch coin", "touch coin", "touch coin", "wait 61", "click GamePlay Next", "wait 0.1");
		Assert.Equal (3, PlayerPrefs.GetInt ("coins"));
		Assert.True (Shown ("Levels"));
		Assert.True (Interactable ("Level2"));
		Assert.False (Interactable ("Level3"));
	}

	[Fact]
	public void Pause_stops_the_ride_and_Resume_goes_on ()
	{
		Ride (1);
		Do ("click Intro closePanel", "click GamePlay Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("Pause") && AudioListener.pause);
		Assert.Equal ("Pause ad", AdsManager.Instance.lastFullScreenAd);
		// Pause puts up two banners, and Resume must take both down.
		Assert.Equal (2, AdsManager.Instance.banners.Count);
		Do ("wait 5");
		// With timeScale 0 each frame adds 0 to deltaTime and to Host's clock, so WaitForSeconds
		// stalls, and the text must stay at 60.
		Assert.Equal ("60", TextOf ("TimeText"));
		Do ("click GamePlay Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("Pause") || AudioListener.pause);
		Assert.Empty (AdsManager.Instance.banners);
	}

	[Fact]
	public void Restart_replays_the_level_and_Menu_goes_back_through_the_loading_scene ()
	{
		Ride (1);
		Do ("click Intro closePanel", "touch coin", "click GamePlay Pause", "click GamePlay Restart", "wait 0.1");
		// Restart reloads scene 2 and sets timeScale back to 1.
		Assert.Equal ((2, 1f), (Host.scene, Time.timeScale));
		Assert.True (Shown ("IntroPanel"));
		Assert.False (AudioListener.pause);
		Do ("click GamePlay Pause", "click GamePlay Menu");
		// Menu loads scene 0, the loading scene, which leads on to the menu.
		Assert.Equal (0, Host.scene);
		Do ("wait 0.1");
		Assert.True (Shown ("Main"));
	}

	[Fact]
	public void Next_after_endless_opens_the_environment_list ()
	{
		Ride (0);
		Do ("click GamePlay Next", "wait 0.1");
		Assert.True (Shown ("Environments"));
	}

	[Fact]
	public void The_shield_button_turns_the_shield_on_and_off ()
	{
		Ride (1);
		Do ("click Intro closePanel", "click GamePlay sheild");
		Assert.True (Shown ("Shield") && Triggers ());
		Do ("click GamePlay sheild");
		Assert.False (Shown ("Shield") || Triggers ());
	}

	[Fact]
	public void The_menu_background_loops_coins_spin_and_the_mirror_aims_at_the_bike ()
	{
		Program.Start ();
		float top = 0;
		// 700 frames of 0.02 seconds make 14 seconds; the highest z seen must be near 840 and the
		// last back between 197.83 and 260, so the background has looped.
		for (int i = 0; i < 700; i++) {
			Program.Wait (Program.frame);
			top = System.Math.Max (top, Find ("LiveMenu").transform.position.z);
		}
		Assert.InRange (top, 839, 840);
		Assert.InRange (Find ("LiveMenu").transform.position.z, 197.83f, 260);
		Ride (1);
		Do ("touch next");
		Assert.NotEqual (Quaternion.identity, Find ("coin").transform.rotation);
		Transform mirror = Find ("Mirror").transform, bike = Find ("Bike").transform;
		// Both are root objects, so their local positions are their world positions.
		Assert.Equal (Quaternion.LookRotation (bike.localPosition - mirror.localPosition), mirror.localRotation);
	}

	[Fact]
	public void Gameplay_links_open_and_Review_or_Later_show_the_complete_panel ()
	{
		Ride (2);
		Do ("click GamePlay parking", "click GamePlay water", "click GamePlay tractor", "click GamePlay Later");
		Assert.True (Shown ("Complete"));
		Find ("Complete").SetActive (false);
		// Review is shown by hand, so that clicking Review can be seen to hide it and show
		// Complete.
		Find ("GamePlay").GetComponent<GamePlay> ().ReviewPanel.SetActive (true);
		Do ("click GamePlay Review");
		Assert.True (Shown ("Complete") && !Shown ("Review"));
		// Split's part count minus one counts the printed store links; four are expected from the
		// five clicks.
		Assert.Equal (4, screen.ToString ().Split ("opens https://play.google.com/store/apps/").Length - 1);
	}
}
