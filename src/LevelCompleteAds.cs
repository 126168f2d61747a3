/*
 * Requests the level-complete ad each time this object becomes enabled.
 */
using UnityEngine;

public class LevelCompleteAds : MonoBehaviour 
{

	void OnEnable () 
	{
		AdsManager.Instance.ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting.levelcomplete);
		
	}
	
	void OnDisable()
	{
		
	}
}
