/*
 * Requests the level-failed ads each time this object becomes enabled.
 */
using UnityEngine;

public class LevelFailADs : MonoBehaviour {

	void OnEnable () 
	{
		AdsManager.Instance.ShowLevelFailedAds ();
	}
	
	void OnDisable()
	{
	}
}
