/*
 * Counts down the level clock and the slider and ends the level as won or lost. Start writes the
 * level's seconds into the label and fills the slider for levels 2 to 4, then parses the label
 * into timer, so LevelsTimer must run before the parse. Each frame both values drop by the frame
 * time. The clock running out completes levels 1 and 5 and fails the others, while the slider
 * emptying completes levels 2, 3 and 4. isTimer lets only the first ending fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimerTest : MonoBehaviour {
    public Slider myslider;
    public Text levelTime;
    public Text reason;

    public GameObject LevelFailPanel;
    public GameObject levelCompletePanel;
    public AudioSource timeSound;
    public float timer;
    public float timer2;
    bool isTimer = false;
    public static  TimerTest Instance;

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start () {
        LevelsTimer();
        LevelsTimer2();
        timer = int.Parse(levelTime.text);
        isTimer = true;
    }

    // Update is called once per frame
    void Update () {
        myslider.value -= Time.deltaTime;
        timer -= Time.deltaTime;
        levelTime.text = timer.ToString("00");
        // The label rounds, so it reads "00" once timer drops below 0.5; time added through
        // PlayerScript pickups puts this off.
        if (levelTime.text == "00" && isTimer)
        {
            isTimer = false;
            if (MainMenu.levelNo == 1)
            {
                Time.timeScale = 0f;
                levelCompletePanel.SetActive(true);
            } else if (MainMenu.levelNo == 5)
            {
                Time.timeScale = 0f;
                levelCompletePanel.SetActive(true);
            }
            else 
            {
                if (MainMenu.levelNo == 3)
                {
                    reason.text = "Shield has been Epired. Don't miss Shields";
                } else
                {
                    reason.text = "Time has been over.";
                }
                StartCoroutine(loadFail());
            }
        }
        // The slider starts at 100 against a 20-second clock, so without time pickups these levels
        // reach the clock's failure about 19.5 seconds in, long before the slider empties.
        if(MainMenu.levelNo == 2 && myslider.value <= 0 && isTimer)
        {
            isTimer = false;
            Time.timeScale = 0f;
            levelCompletePanel.SetActive(true);
        }

        if (MainMenu.levelNo == 3 && myslider.value <= 0 && isTimer)
        {
            isTimer = false;
            Time.timeScale = 0f;
            levelCompletePanel.SetActive(true);
        }

        if (MainMenu.levelNo == 4 && myslider.value <= 0 && isTimer)
        {
            isTimer = false;
            Time.timeScale = 0f;
            levelCompletePanel.SetActive(true);
        }
        // Nothing sets the colour back, so the label stays red after the clock has once gone to 10
        // or below.
        if (timer <= 10)
        {
            levelTime.color = Color.red;
        }
    }

    IEnumerator loadFail()
    {
        // The fail panel appears at once, and the game freezes 0.2 seconds of scaled time later.
        LevelFailPanel.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        Time.timeScale = 0f;
    }

    public void LevelsTimer()
    {
        if (MainMenu.levelNo == 1)
        {
            levelTime.text = "60";
        }
        if (MainMenu.levelNo == 2)
        {
            levelTime.text =  "20";
          
        }

        if (MainMenu.levelNo == 3)
        {
            levelTime.text = "20";
          
        }
        if (MainMenu.levelNo == 4)
        {
            levelTime.text = "20";

        }
        if (MainMenu.levelNo == 5)
        {
            levelTime.text = "120";

        }
    }


    public void LevelsTimer2()
    {
        
        if (MainMenu.levelNo == 2)
        {
            myslider.maxValue = 100;
            myslider.value = myslider.maxValue;
        }

        if (MainMenu.levelNo == 3)
        {
            myslider.maxValue = 100;
            myslider.value = myslider.maxValue;
        }

        if (MainMenu.levelNo == 4)
        {
            myslider.maxValue = 100;
            myslider.value = myslider.maxValue;
        }
    }

}
