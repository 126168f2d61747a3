/*
 * Activates the traffic group for the current level and deactivates the rest, or activates the
 * endless group outside levels mode.
 */
using UnityEngine;

public class TrafficSelection : MonoBehaviour {

    public GameObject[] traffic;
    public GameObject endlessTraffic;

    private void Awake()
    {
        if(MainMenu.isLevels)
        {
            select();
        } else if(!MainMenu.isLevels)
        {
            endlessTraffic.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void select()
    {
        for (int i = 0; i < traffic.Length; i++)
        {
            traffic[i].SetActive(false);
        }

        // Levels count from 1, so level 3 turns on traffic[2].
        traffic[MainMenu.levelNo - 1].SetActive(true);
    }
}
