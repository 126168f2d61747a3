/*
 * On enable, makes the buttons for levels 2 up to the saved highest level interactable, where
 * levels[0] belongs to level 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelLockImages : MonoBehaviour 
{
	public GameObject[] levels;

	void OnEnable()
	{
		int level = PlayerPrefs.GetInt ("levels");
		unlockLevels (level);
	}

	void Update () 
	{
	}

	void unlockLevels(int highestLevel)
	{
		for (int i = 2; i <= highestLevel; i++) 
		{
			levels [i-2].GetComponent<Button> ().interactable = true;
		}
	}
}
