/*
 * Raises the forward speed limit of the BikeControl on the same object in timed steps, starting
 * from Start. Levels mode climbs from 60 to 100 in 10-unit steps and reaches 100 after 20 + 10 +
 * 10 + 10 = 50 seconds. Endless mode climbs from 60 to 180. Each step looks up BikeControl again,
 * and the waits use scaled time, so they halt while Time.timeScale is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpeedController : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // The schedule is chosen once; a later change to isLevels does not switch it.
        if(MainMenu.isLevels)
        {
            StartCoroutine(loadSpeedLevels());
        } else
        {
            StartCoroutine(loadSpeed());
        }
	}
	
	// Update is called once per frame
	void Update () {
      
	}

    IEnumerator loadSpeed()
    {
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 60f;
        yield return new WaitForSeconds(15f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 80f;
        yield return new WaitForSeconds(20f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 90f;
        yield return new WaitForSeconds(30f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 100f;
        yield return new WaitForSeconds(35f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 110f;
        yield return new WaitForSeconds(35f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 120f;
        yield return new WaitForSeconds(35f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 130f;
        yield return new WaitForSeconds(30f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 140f;
        yield return new WaitForSeconds(20f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 150f;
        yield return new WaitForSeconds(20f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 160f;
        yield return new WaitForSeconds(20f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 170f;
        yield return new WaitForSeconds(20f);
        // The endless waits add up to 15 + 20 + 30 + 35 + 35 + 35 + 30 + 20 + 20 + 20 + 20 = 280
        // seconds before this last limit of 180 is set.
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 180f;
    }
    IEnumerator loadSpeedLevels()
    {
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 60f;
        yield return new WaitForSeconds(20f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 70f;
        yield return new WaitForSeconds(10f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 80f;
        yield return new WaitForSeconds(10f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 90f;
        yield return new WaitForSeconds(10f);
        GetComponent<BikeControl>().bikeSetting.LimitForwardSpeed = 100f;
    }
}
