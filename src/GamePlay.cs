/*
 * Handles the in-game pause, restart, menu and next buttons, and sets up the timer display from
 * MainMenu's static state when the scene starts. Start clears both MainMenu next flags, restores
 * normal time, applies the saved sound setting, chooses which timer widgets to show, then hides
 * all four banners. Pause freezes the game with timeScale 0, and every method that loads a scene
 * first sets timeScale back to 1 so the next scene does not start frozen. Next records which mode
 * to continue in before it loads scene 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlay : MonoBehaviour {

	public  GameObject pausePanel;
	public GameObject ReviewPanel;
	public GameObject  levelComplete;
	public GameObject timeSlider;
	public GameObject timeText;

	void Start () 
	{
		MainMenu.isNext1 = false;
		MainMenu.isNext2 = false;
		Time.timeScale=1;
		// A soundNo of 0 mutes all audio and 1 restores full volume; any other value leaves the
		// volume as it was.
		if (MainMenu.soundNo ==0) 
		{
			AudioListener.volume = 0;
		}
		else if (MainMenu.soundNo==1)
		{
			AudioListener.volume = 1;
		}



		if (MainMenu.isLevels) 
		{
			// Levels 1 and 5 show only the timer text, and levels 2 to 4 also show the slider; any
			// other level number leaves both widgets as the scene set them.
			if (MainMenu.levelNo == 1 || MainMenu.levelNo ==5) 
			{
				print ("timeSlider Hidden" + MainMenu.levelNo);

				timeSlider.SetActive (false);
				timeText.SetActive (true);
			}
			else if (MainMenu.levelNo ==2 || MainMenu.levelNo == 3 || MainMenu.levelNo == 4)
			{
							timeSlider.SetActive (true);
				timeText.SetActive (true);
			}


		} else if (!MainMenu.isLevels)                                                                                      
		{
			timeSlider.SetActive (false);
			timeText.SetActive (false);
		}

		AdsManager.Instance.HideAdmobLargeBannerAtBottomLeft ();
		AdsManager.Instance.HideAdmobLargeBannerAtBottomRight ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopLeft ();
		AdsManager.Instance.HideAdmobSmallBannerAtTopRight ();

	}

	void Update ()
	{
		
	}

	public  void Pause()
	{
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 0;
		pausePanel.SetActive (true);
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.Pause);
	}

	public  void Resume()
	{
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		pausePanel.SetActive (false);

	}

	public void Restart()
	{
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		SceneManager.LoadScene(2);
	}

	public void Menu()
	{
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		Loading1.isAds = true;
		SceneManager.LoadScene (0);
	
	}

	public  void Next()
	{
		GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		selecNext ();
      SceneManager.LoadScene (1);

	}

	/// <summary>
	/// isNext1 is set in level mode and isNext2 otherwise, and the next Start clears both again.
	/// </summary>
	void selecNext()
	{
		if (MainMenu.isLevels) 
		{
			MainMenu.isNext1 = true;
		} else if (!MainMenu.isLevels)
		{
			MainMenu.isNext2 = true;
		}
	}

	public void Review()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trafficrider");
		ReviewPanel.SetActive (false);
		levelComplete.SetActive (true);
	}
	public void Later()
	{
		ReviewPanel.SetActive (false);
		levelComplete.SetActive (true);
	}

	public void sheild()
	{
		PlayerScript.isSheild = !PlayerScript.isSheild;
	}

	public void parking()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.jeepparking");
	}

	public void water()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.floodrescue");
	}

	public void tractor()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.tractorcargo");
	}

}
