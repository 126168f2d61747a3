/*
 * Pauses all audio while this object is enabled and resumes it when it is disabled.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{

	void OnEnable () 
	{
		AudioListener.pause = true;
	}
	
	void OnDisable () 
	{
		AudioListener.pause = false;
	}
}
