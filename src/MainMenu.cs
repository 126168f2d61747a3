/*
 * Runs the main menu. UI buttons send name strings to MenuSelection, which swaps child panels by
 * index, sets static choices (level, environment, control, sound) and starts loading. Start begins
 * loading scene build index 2 in the background but holds back its activation. load_Loading later
 * shows the loading panel, waits five seconds and releases it, so Start must have run before any
 * level or environment is picked. Coins and three unlockable items live in PlayerPrefs under
 * "coins" and "pur1" to "pur3". Purchase spends 70 coins per unlock, and checkPurchases restores
 * unlocked buttons each time the menu starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;



public class MainMenu : MonoBehaviour {
	
	//===================Static Variables========================
	public static int levelNo;
	/// <summary>
	/// Mirrors AudioListener.volume: 0 when muted, 1 when sound is on.
	/// </summary>
	public static int soundNo;
	/// <summary>
	/// Set from the dialog on child 5: 1 for steer, 2 for tilt, 3 for touch; stays 0 until one is
	/// chosen.
	/// </summary>
	public static int controlNo;
	public static int carNumber;
	private AsyncOperation myAsync,myAsync2;
	//===========Public Variables================
	public GameObject SoundOn,SoundOff;
	public GameObject LiveMenu;
	public enum mode{City,Forest,Desert,Lake};
	public mode Mode = mode.City;
	/// <summary>
	/// Static copy of the chosen environment, so it survives the scene change; Start seeds it from
	/// the inspector value Mode.
	/// </summary>
	public static mode myMode ;
	/// <summary>
	/// True after "mission" and false after "endless".
	/// </summary>
	public static bool isLevels;
	/// <summary>
	/// When set, Start opens child 2 instead of the main panel; isNext2 does the same for child 3.
	/// If both are set, both panels end up active.
	/// </summary>
	public static bool isNext1;
	public static bool isNext2;
	public Text coins,msg;
	public GameObject purchas1,purchase2,purchase3;
	private static Dictionary<string,int> ex;
	// Use this for initialization
	void Start()
	{
		myMode = Mode;
		DisplayCoins ();
		checkPurchases ();
		StartCoroutine (loadLevel ());
		// Only exact volumes 0 and 1 are matched; any other volume leaves the icons as placed in
		// the scene and soundNo unchanged.
		if (AudioListener.volume == 0) {
			SoundOn.SetActive (false);
			SoundOff.SetActive (true);
			soundNo = 0;
		} else if (AudioListener.volume == 1) {
			SoundOn.SetActive (true);
			SoundOff.SetActive (false);
			soundNo = 1;
		}

		if (isNext1) {
			this.transform.GetChild (1).gameObject.SetActive (false);
			this.transform.GetChild (2).gameObject.SetActive (true);
		}
		if (isNext2) {
			this.transform.GetChild (1).gameObject.SetActive (false);
			this.transform.GetChild (3).gameObject.SetActive (true);
		}
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
		AdsManager.Instance.ShowAdmobSmallBannerTopRight ();		
		AdsManager.Instance.ShowAdmobSmallBannerTopRight ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
	}

	// Update is called once per frame
	void Update () 
	{
		// Escape opens the dialog on child 5 only while the main panel (child 1) is active.
		// Holding the key re-activates an already active object, which has no further effect.
		if (Input.GetKey (KeyCode.Escape) && this.transform.GetChild (1).gameObject.activeInHierarchy) 
		{
			this.transform.GetChild (5).gameObject.SetActive (true);
		}
	}
	
	public void MenuSelection(string str)
	{
		// Trimming and lowercasing let a label such as " Level1" match the "level1" case.
		str = str.Trim();
		str = str.ToLower();
		// The click sound plays for every call, including strings that match no case and otherwise
		// do nothing.
		this.transform.GetComponent<AudioSource> ().Play ();
		switch(str)
		{
			// Each level case stores levelNo (1 to 10) and runs the same loader. The scene that
			// opens is always the one preloaded by Start; only levelNo differs.
			case "level1": levelNo=1; StartCoroutine (load_Loading());
				break;				
			case "level2": levelNo=2; StartCoroutine (load_Loading());
				break;				
			case "level3": levelNo=3; StartCoroutine (load_Loading());
				break;				
			case "level4": levelNo=4; StartCoroutine (load_Loading());
				break;				
			case "level5": levelNo=5; StartCoroutine (load_Loading());
				break;				
			case "level6": levelNo=6; StartCoroutine (load_Loading());
				break;				
			case "level7": levelNo=7; StartCoroutine (load_Loading());
				break;				
			case "level8": levelNo=8; StartCoroutine (load_Loading());
				break;				
			case "level9": levelNo=9; StartCoroutine (load_Loading());
				break;				
			case "level10": levelNo=10; StartCoroutine (load_Loading());
				break;			
			case "play":  this.transform.GetChild (1).gameObject.SetActive (false); 
				this.transform.GetChild (4).gameObject.SetActive (true);
				AdsManager.Instance.HideAdmobSmallBannerAtTopLeft ();
				break;
			case "endless" : this.transform.GetChild (4).gameObject.SetActive (false);
				this.transform.GetChild (3).gameObject.SetActive (true);
				isLevels = false;
				AdsManager.Instance.ShowAdmobSmallBannerTopLeft ();
				break;
			case "mission": this.transform.GetChild (4).gameObject.SetActive (false);
				this.transform.GetChild (2).gameObject.SetActive (true);
				isLevels = true;
					break;
			case "backfromlevel" : this.transform.GetChild (4).gameObject.SetActive (true);
				this.transform.GetChild (2).gameObject.SetActive (false);
					break;
			case "backfrommode" : this.transform.GetChild (1).gameObject.SetActive (true);
				this.transform.GetChild (4).gameObject.SetActive (false);
				this.LiveMenu.SetActive (true);	
				AdsManager.Instance.ShowAdmobSmallBannerTopLeft ();
					break;
			case "backfromenviron" : this.transform.GetChild (4).gameObject.SetActive (true);
				this.transform.GetChild (3).gameObject.SetActive (false);
				this.LiveMenu.SetActive (true);	
				AdsManager.Instance.HideAdmobSmallBannerAtTopLeft ();
					break;
			case "rateus" : Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.traffic.rider");
				break;
			case "more" : Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
				break;
			// "soundon" comes from the on-icon, so it mutes. The icons then swap, so the next
			// click sends "soundoff" and restores volume 1.
			case "soundon" : AudioListener.volume = 0 ;
					soundNo = 0;
					SoundOn.SetActive (false);
					SoundOff.SetActive (true);
					break;
			case "soundoff" : AudioListener.volume = 1 ;
					soundNo = 1;
					SoundOn.SetActive (true);
					SoundOff.SetActive (false);
					break;
			case "yes":
				Application.Quit();
				break;
			case "no" : this.transform.GetChild(5).gameObject.SetActive(false);
				break;
			case "setting" : this.transform.GetChild(5).gameObject.SetActive(true);
				break;
			case "steer" : this.transform.GetChild (5).gameObject.SetActive (false);
				controlNo = 1;
				break;
			case "tilt" : this.transform.GetChild (5).gameObject.SetActive (false);
				controlNo = 2;
				break;
			case "touch" : this.transform.GetChild (5).gameObject.SetActive (false);
				controlNo = 3;
				break;
			// myMode is set before loading so the next scene can read the chosen environment.
			case "city" : myMode = mode.City;
				StartCoroutine (load_Loading ());
				break;
			case "forest" : myMode = mode.Forest;
				StartCoroutine (load_Loading ());
				break;
			case "desert" : myMode = mode.Desert;
				StartCoroutine (load_Loading ());
				break;
			case "lake" : myMode = mode.Lake;
				StartCoroutine (load_Loading ());
				break;
		}
	}
	private IEnumerator loadLevel()
	{
		// With activation off, the load stops near completion and the scene does not replace the
		// menu until load_Loading sets the flag back to true.
		myAsync = SceneManager.LoadSceneAsync( 2 );
		myAsync.allowSceneActivation = false;
		// This wait ends only after activation is allowed, because the operation never reports
		// done while held.
		yield return myAsync;
	}
	/// <summary>
	/// Hides the level and environment panels and shows the loading panel (child 0). It then waits
	/// a fixed five seconds, whatever the real load progress, before letting the preloaded scene
	/// activate.
	/// </summary>
	private IEnumerator load_Loading()
	{
		AdsManager.Instance.ShowAdmobLargeBannerAtBottomRight ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();

		transform.GetChild (2).gameObject.SetActive (false);
		transform.GetChild (3).gameObject.SetActive (false);
		transform.GetChild (0).gameObject.SetActive (true);

		yield return new WaitForSeconds (5f);
		myAsync.allowSceneActivation = true;
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
	}
	void DisplayCoins ()
	{
		// GetInt returns 0 for a missing key, so a new player sees 0 coins.
		coins.text = PlayerPrefs.GetInt ("coins").ToString ();
	}
	public void Purchase(int var)
	{
		// A branch runs only with at least 70 coins, a matching index and the item not yet owned.
		// For example, with 100 coins, var 2 and no pur2, coins become 30 and pur2 becomes 1.
		// Every other case, including an owned item or a var outside 1 to 3, shows the
		// not-enough-coins message.
		if (PlayerPrefs.GetInt ("coins") >= 70 && var == 1 && PlayerPrefs.GetInt ("pur1") != 1) 
		{
			int c = PlayerPrefs.GetInt ("coins");
			PlayerPrefs.SetInt ("coins", c - 70);
			PlayerPrefs.SetInt ("pur1", 1);
			// Each purchase object is a lock overlay under its button; enabling the parent Button
			// and hiding the overlay unlocks the item.
			purchas1.transform.parent.GetComponent<Button> ().interactable = true;
			purchas1.SetActive (false);

		}
		else if (PlayerPrefs.GetInt ("coins") >= 70 && var == 2 && PlayerPrefs.GetInt ("pur2") != 1) 
		{
			int c = PlayerPrefs.GetInt ("coins");
			PlayerPrefs.SetInt ("coins", c - 70);
			PlayerPrefs.SetInt ("pur2", 1);
			purchase2.transform.parent.GetComponent<Button> ().interactable = true;
			purchase2.SetActive (false);
		} 
		else if (PlayerPrefs.GetInt ("coins") >= 70 && var == 3 && PlayerPrefs.GetInt ("pur3") != 1) 
		{
			int c = PlayerPrefs.GetInt ("coins");
			PlayerPrefs.SetInt ("coins", c - 70);
			PlayerPrefs.SetInt ("pur3", 1);
			purchase3.transform.parent.GetComponent<Button> ().interactable = true;
			purchase3.SetActive (false);
		} 
		else 
		{
			StartCoroutine (loadMsg());
		}
	}
	IEnumerator loadMsg()
	{
		msg.text = "You don't have enough coins.";
		yield return new WaitForSeconds (3f);
		// Clears the message three seconds after it appears.
		msg.text = null;
	}
	void checkPurchases()
	{
		// Runs on every Start because the button and overlay state only comes back from the saved
		// flags.
		if (PlayerPrefs.GetInt ("pur1") == 1) 
		{
			purchas1.transform.parent.GetComponent<Button> ().interactable = true;
			purchas1.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("pur2") == 1) 
		{
			purchase2.transform.parent.GetComponent<Button> ().interactable = true;
			purchase2.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("pur3") == 1) 
		{
			purchase3.transform.parent.GetComponent<Button> ().interactable = true;
			purchase3.SetActive (false);
		}
	}

	/// <summary>
	/// This and the next two handlers each open a store page for another app.
	/// </summary>
	public void football()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.football");
	}
	public void tractorPull()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.tractor");
	}
	public void Marriage()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.wedding.driving");
	}

}
