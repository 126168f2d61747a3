/*
 * Turns on one of four environment objects when the scene wakes. When MainMenu.isLevels is true,
 * Endless maps levelNo to a mode and activates that environment; otherwise Levels activates the
 * environment for the mode already stored in myMode.
 */
using UnityEngine;

public class LevelSeletion : MonoBehaviour
{

	public GameObject cityEnviron;
	public GameObject forestEnviron;
	public GameObject DesertEnviron;
	public GameObject lakeEnviron;

	void Awake ()
	{
		if (MainMenu.isLevels) 
		{
			Endless ();
		}
		if (!MainMenu.isLevels)
		{
			Levels ();
		}
	}

	void Update ()
	{

	}

	void Levels()
	{
			if (MainMenu.myMode == MainMenu.mode.City)
			{
				cityEnviron.SetActive (true);
			}
		if (MainMenu.myMode == MainMenu.mode.Forest)
		{
				forestEnviron.SetActive (true);
	
		}
			if (MainMenu.myMode == MainMenu.mode.Desert)
			{
				DesertEnviron.SetActive (true);
		
			}
			if (MainMenu.myMode == MainMenu.mode.Lake)
			{
				lakeEnviron.SetActive (true);
			
			}
	}	

	void Endless()
	{
		// Levels 1 and 5 both use City, 2 uses Forest, 3 Desert and 4 Lake; any other number
		// activates nothing and leaves myMode unchanged.
		if (MainMenu.levelNo == 1) 
		{
			MainMenu.myMode = MainMenu.mode.City;
			cityEnviron.SetActive(true);
		}
		if (MainMenu.levelNo == 2) 
		{
			MainMenu.myMode = MainMenu.mode.Forest;
			forestEnviron.SetActive(true); 
		}
		if (MainMenu.levelNo == 3) 
		{
			MainMenu.myMode = MainMenu.mode.Desert;
			DesertEnviron.SetActive(true);
		}
		if (MainMenu.levelNo == 4)
		{
			MainMenu.myMode = MainMenu.mode.Lake;
			lakeEnviron.SetActive(true);
		}
		if (MainMenu.levelNo == 5) 
		{
			MainMenu.myMode = MainMenu.mode.City;
			cityEnviron.SetActive(true); 
		}
	}
}
