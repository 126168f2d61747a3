/*
 * Loads scene 1 at normal time speed as soon as it starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading1 : MonoBehaviour 
{
	public static bool isAds;

	void Start ()
	{
		Time.timeScale = 1;
		SceneManager.LoadScene (1);
	}
	
	void Update () 
	{
	}
}
