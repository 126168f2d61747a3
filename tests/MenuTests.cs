// The menu's jobs, played from the start as the example plays them.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the menu scene through Program.Start and the example's click, key and wait commands, then
/// checks what the menu shows and stores. Each test starts from the reset player state that Play
/// builds. Values set before Start, such as PlayerPrefs, AudioListener.volume and the MainMenu
/// statics, stand for what a returning player brings along. Assertions read the scene by object
/// name through Shown, TextOf and Interactable, and read statics such as Host.scene,
/// MainMenu.soundNo and AdsManager.Instance.banners.
/// </summary>
public class MenuTests : Play
{
	[Fact]
	public void Start_opens_the_menu_with_the_clock_running ()
	{
		// The clock is stopped first, so the later check on 1 shows that Start sets the clock
		// running rather than finding it already running.
		Time.timeScale = 0;
		Program.Start ();
		Assert.Equal (1, Host.scene);
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("Main"));
	}

	[Fact]
	public void Menu_shows_what_is_saved_and_holds_gameplay_back ()
	{
		// Saved state laid down before Start: 150 coins, environment 2 bought and sound at 0. The
		// menu reads all three as it opens.
		PlayerPrefs.SetInt ("coins", 150);
		PlayerPrefs.SetInt ("pur2", 1);
		AudioListener.volume = 0;
		Program.Start ();
		Assert.Equal ("150", TextOf ("Coins"));
		// A starting volume of 0 becomes soundNo 0, and the menu picks the SoundOff button over
		// SoundOn.
		Assert.Equal (0, MainMenu.soundNo);
		Assert.True (Shown ("SoundOff"));
		Assert.False (Shown ("SoundOn"));
		// Exactly one banner, the small top-right one, is expected while the main menu is up.
		Assert.Equal (new [] { "small banner top right" }, AdsManager.Instance.banners);
		Do ("click Menu MenuSelection play", "click Menu MenuSelection endless");
		// pur2 = 1 makes Desert playable and hides its lock, while Forest, with no pur1 saved,
		// stays locked.
		Assert.True (Interactable ("Desert"));
		Assert.False (Shown ("Lock2"));
		Assert.False (Interactable ("Forest"));
		// Ten seconds of waiting leave scene 1 open, so the menu doesn't move on to gameplay by
		// itself.
		Do ("wait 10");
		Assert.Equal (1, Host.scene);
	}

	[Theory]
	[InlineData (true, "Levels")]
	[InlineData (false, "Environments")]
	public void After_Next_the_menu_opens_on_the_list_played_from (bool level, string list)
	{
		// The two flags are set as opposites: isNext1 opens on Levels and isNext2 on Environments,
		// and Main stays hidden either way.
		MainMenu.isNext1 = level;
		MainMenu.isNext2 = !level;
		Program.Start ();
		Assert.True (Shown (list));
		Assert.False (Shown ("Main"));
	}

	[Fact]
	public void Panels_open_and_close_as_their_buttons_say ()
	{
		Program.Start ();
		Do ("click Menu MenuSelection play", "click Menu MenuSelection mission");
		Assert.True (Shown ("Levels") && MainMenu.isLevels);
		Do ("click Menu MenuSelection backfromlevel", "click Menu MenuSelection endless");
		Assert.True (Shown ("Environments") && !MainMenu.isLevels);
		// The top-left banner comes with the environment list and goes again when backing out to
		// Modes.
		Assert.Contains ("small banner top left", AdsManager.Instance.banners);
		Do ("click Menu MenuSelection backfromenviron");
		Assert.True (Shown ("Modes"));
		Assert.DoesNotContain ("small banner top left", AdsManager.Instance.banners);
		Do ("click Menu MenuSelection backfrommode");
		Assert.True (Shown ("Main") && !Shown ("Modes"));
		Do ("click Menu MenuSelection setting");
		Assert.True (Shown ("Settings"));
		Do ("click Menu MenuSelection no");
		Assert.False (Shown ("Settings"));
		// Escape on the main menu opens the same Settings panel that the setting button opens.
		Do ("key Escape");
		Assert.True (Shown ("Settings"));
	}

	[Fact]
	public void MenuSelection_trims_and_lower_cases_and_an_unknown_string_only_clicks ()
	{
		Program.Start ();
		// "  PLAY " reaches the play case, so the string is trimmed and lower-cased before it is
		// matched.
		Find ("Menu").GetComponent<MainMenu> ().MenuSelection ("  PLAY ");
		Assert.True (Shown ("Modes"));
		Find ("Menu").GetComponent<MainMenu> ().MenuSelection ("nothing");
		// An unknown string still plays the menu's AudioSource click but leaves every panel as it
		// was.
		Assert.True (Find ("Menu").GetComponent<AudioSource> ().isPlaying);
		Assert.True (Shown ("Modes"));
		Assert.False (Shown ("Main") || Shown ("Levels") || Shown ("Environments") || Shown ("Settings"));
	}

	[Fact]
	public void Sound_buttons_mute_and_unmute ()
	{
		Program.Start ();
		Do ("click Menu MenuSelection soundon");
		// soundon is the mute button: it sets volume 0 and soundNo 0, and soundoff sets both back
		// to 1.
		Assert.Equal ((0f, 0), (AudioListener.volume, MainMenu.soundNo));
		Assert.True (Shown ("SoundOff") && !Shown ("SoundOn"));
		Do ("click Menu MenuSelection soundoff");
		Assert.Equal ((1f, 1), (AudioListener.volume, MainMenu.soundNo));
		Assert.True (Shown ("SoundOn") && !Shown ("SoundOff"));
	}

	[Theory]
	[InlineData ("steer", 1)]
	[InlineData ("tilt", 2)]
	[InlineData ("touch", 3)]
	public void A_control_is_chosen_and_the_settings_close (string control, int number)
	{
		Program.Start ();
		Do ("click Menu MenuSelection setting", "click Menu MenuSelection " + control);
		// steer, tilt and touch set controlNo to 1, 2 and 3, and each choice also closes Settings.
		Assert.Equal (number, MainMenu.controlNo);
		Assert.False (Shown ("Settings"));
	}

	[Fact]
	public void Seventy_coins_unlock_an_environment ()
	{
		PlayerPrefs.SetInt ("coins", 150);
		Program.Start ();
		// Purchase 1 costs 70 coins: 150 − 70 leaves 80, pur1 becomes 1, Forest unlocks and Lock1
		// is removed.
		Do ("click Menu MenuSelection play", "click Menu MenuSelection endless", "click Menu Purchase 1");
		Assert.Equal (80, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("pur1"));
		Assert.True (Interactable ("Forest"));
		Assert.False (Shown ("Lock1"));
	}

	/// <summary>
	/// Three refused cases: 69 coins is one short of the 70 price, pur1 = 1 means the item is
	/// already owned, and item 4 is not one on sale. Each leaves the coins unchanged and shows the
	/// same message.
	/// </summary>
	[Theory]
	[InlineData (69, 0, 1)]
	[InlineData (200, 1, 1)]
	[InlineData (200, 0, 4)]
	public void A_purchase_is_refused_when_short_owned_or_unknown (int coins, int owned, int item)
	{
		PlayerPrefs.SetInt ("coins", coins);
		PlayerPrefs.SetInt ("pur1", owned);
		Program.Start ();
		Do ("click Menu MenuSelection play", "click Menu MenuSelection endless", "click Menu Purchase " + item);
		Assert.Equal (coins, PlayerPrefs.GetInt ("coins"));
		Assert.Equal ("You don't have enough coins.", TextOf ("Msg"));
		// The Msg object stays in the scene, but within three seconds its text is cleared to null.
		Do ("wait 3");
		Assert.Null (TextOf ("Msg"));
	}

	[Fact]
	public void Links_open_their_pages ()
	{
		Program.Start ();
		Do ("click Menu MenuSelection rateus", "click Menu MenuSelection more", "click Menu football", "click Menu tractorPull", "click Menu Marriage");
		// Splitting on the store prefix gives one more piece than there are matches, so five
		// clicks must print five store pages.
		Assert.Equal (5, screen.ToString ().Split ("opens https://play.google.com/store/apps/").Length - 1);
	}

	[Fact]
	public void Yes_quits ()
	{
		Program.Start ();
		Do ("click Menu MenuSelection setting", "click Menu MenuSelection yes");
		// yes, chosen from Settings, quits the game through Host.quit.
		Assert.True (Host.quit);
	}

	[Theory]
	[InlineData (0, 0)]
	[InlineData (3, 2)]
	public void The_level_list_unlocks_the_saved_levels (int saved, int unlocked)
	{
		PlayerPrefs.SetInt ("levels", saved);
		Program.Start ();
		Do ("click Menu MenuSelection play", "click Menu MenuSelection mission");
		// Counting the Level2–Level5 buttons that are interactable gives the number unlocked: a
		// saved value of 3 unlocks two of them, and 0 unlocks none.
		Assert.Equal (unlocked, new [] { "Level2", "Level3", "Level4", "Level5" }.Count (Interactable));
	}
}
