/*
 * Reacts to what the player bike touches and runs the shield. Triggers count coins into the static
 * counter, add seconds to the TimerTest clock, raise a shield or extra time, or set off a mine
 * failure. A collision with "fail" traffic plays effects and, two seconds later, freezes the game
 * and shows the fail panel. While isSheild is true, Update turns every "fail" object's BoxCollider
 * into a trigger each frame, so traffic passes through without raising OnCollisionEnter; when the
 * flag turns false, the last set found is made solid again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour {

    public AudioSource playerShout;
    public AudioSource gameSound;

    public GameObject FireParticals;
    public GameObject levelFail;

    public Text failText;

    public TimerTest levelTime;

    public BikeAnimation obj;

    public AudioSource coinAudio;

    public Text coins;

    public GameObject sheild;

    /// <summary>
    /// Level 3 starts with the shield on, and there the shield pickup adds time instead of calling
    /// loadShield, so nothing in this class turns the shield off on that level.
    /// </summary>
    public static bool isSheild;
    public static bool pickShield;

    private GameObject[] sheildedTraffic;

    private Coroutine shieldTime;
    
    public static int counter;


	// Use this for initialization
	void Start () {
        counter = 0;
        // The starting array is all nulls, so the unshielded branch of Update skips every entry
        // until a shield has been raised once.
        sheildedTraffic = new GameObject[1000];

        if (MainMenu.levelNo == 3)
        {
            isSheild = true;
        }
        else
        {
            isSheild = false;
        }
        pickShield = false;
    }

	// Update is called once per frame
	void Update () {
        coins.text = counter.ToString();
        if(isSheild)
        {
            sheild.SetActive(true);
            // Searched again each frame, so traffic spawned while the shield is up is covered too.
            sheildedTraffic = GameObject.FindGameObjectsWithTag("fail");
            for (int i = 0; i < sheildedTraffic.Length; i++)
            {
                sheildedTraffic[i].GetComponent<BoxCollider>().isTrigger = true;
            }
        }
        if (!isSheild)
        {
            sheild.SetActive(false);
            for (int i = 0; i < sheildedTraffic.Length; i++)
            {
                // Entries can be destroyed after they were found, and Unity then compares them
                // equal to null.
                if (sheildedTraffic[i] != null)
                {
                    sheildedTraffic[i].GetComponent<BoxCollider>().isTrigger = false;
                }
            }
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("fail"))
        {
            print("collision......"); 
            obj.myMethod();
            gameSound.volume = 0.2f;
            playerShout.Play();
            StartCoroutine(loadFail());
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("coin"))
        {
            other.gameObject.SetActive(false);
            coinAudio.Play();
            counter++;
        }
        if(other.gameObject.CompareTag("time"))
        {
            other.gameObject.SetActive(false);
            coinAudio.Play();
            levelTime.timer += 10f;
        }
     
        if (other.gameObject.CompareTag("shield"))
        {
            if(MainMenu.levelNo == 3)
            {
                other.gameObject.SetActive(false);
                coinAudio.Play();
                levelTime.timer += 5;
            } else
            {
                // The pickup stays active, and each entry starts the five seconds again.
                if (shieldTime != null)
                {
                    StopCoroutine(shieldTime);
                }
                shieldTime = StartCoroutine(loadShield());
            }
        }

        if (other.gameObject.CompareTag("fire"))
        { 
            coinAudio.Play();
            FireParticals.SetActive(true);
            StartCoroutine(loadMinesFail());
        }
    }

    IEnumerator loadFail()
    {
        yield return new WaitForSeconds(2f);
        // WaitForSeconds runs on scaled time, so the two-second delay has to finish before
        // timeScale is set to 0.
        Time.timeScale = 0f;
        levelFail.SetActive(true);
        failText.text = "you hitted traffic.";
    }
    IEnumerator loadMinesFail()
    {
        yield return new WaitForSeconds(2f);
        Time.timeScale = 0f;
        levelFail.SetActive(true);
        failText.text = "you hitted Mines.";
    }

    IEnumerator loadShield()
    {
        isSheild = true;
        yield return new WaitForSeconds(5f);
        isSheild = false;
    }
}
