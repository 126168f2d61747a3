/*
 * On enable, raises the saved "levels" value to levelNo plus one and never lowers it.
 */
using UnityEngine;

public class LevelLock : MonoBehaviour
{

	void OnEnable ()
	{
		if (PlayerPrefs.GetInt ("levels") < MainMenu.levelNo + 1) 
		{
			PlayerPrefs.SetInt ("levels", MainMenu.levelNo + 1);
		}

	}
	
	void OnDisable()
	{
			
	}
}
