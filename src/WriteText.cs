/*
 * Types an intro message one character at a time and then starts play. Start picks
 * strings[stringIndex], with levels 1 to 5 mapping to indexes 0 to 4 and endless mode to 5, and
 * begins DisplayTimer. Update waits until the typing has passed the end of the string. Two seconds
 * later, loadLevel_afterText enables the sound, BikeControl, the timer (in levels mode) and the
 * traffic, and hides the panel. loadAnim then shows player1 for two seconds, destroys it and shows
 * player2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WriteText : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject traffic;

    public BikeControl obj;

    public TimerTest myTimer;

    
    public GameObject TextPanel;
    public GameObject mysound;
    public GameObject typeWriterSoud;

    public static bool isLevel;

    public Text textArea;

    public string[] strings;

    public static int stringIndex;

    private int characterIndex;

    private int myLength;

    public float speed = 0.1f;

    /// <summary>
    /// Static, so other code can set it to retype the current string from the start; isLevel is not
    /// reset by that.
    /// </summary>
    public static bool isText = false;

    private void Start()
    {
        if(MainMenu.isLevels)
        {
            selectStringMethod();
        } else if(!MainMenu.isLevels)
        {
            stringIndex = 5;
        }
        myLength = strings[stringIndex].Length;            
        isText = false;
        textArea.text = null;
        StartCoroutine(DisplayTimer());
        typeWriterSoud.SetActive(true);
        isLevel = true;
    }

    IEnumerator DisplayTimer()
    {
        // The loop runs up to characterIndex == Length so the full string is shown, and it leaves
        // characterIndex at Length + 1, which is what Update waits for: "Hi" shows "", "H" and
        // "Hi" at 0.1, 0.2 and 0.3 seconds and ends with characterIndex at 3.
        while (characterIndex <= strings[stringIndex].Length)
        {
            yield return new WaitForSeconds(speed);
            textArea.text = strings[stringIndex].Substring(0, characterIndex);
            characterIndex++;
        }
    }

    void Update()
    {
        if (characterIndex > myLength && isLevel)
        {
            isLevel = false;
                typeWriterSoud.SetActive(false);
            StartCoroutine(loadLevel_afterText());
        }
        if(isText)
        {
            isText = false;
            textArea.text = null;
            characterIndex = 0;

            StartCoroutine(DisplayTimer());
        }
    }

    IEnumerator loadLevel_afterText()
    {
        yield return new WaitForSeconds(2f);
            mysound.SetActive(true);
            TextPanel.SetActive(false);
            obj.enabled = true;
            if(MainMenu.isLevels)
        {
            myTimer.enabled = true;
        } else if(!MainMenu.isLevels)
        {
            myTimer.enabled = false;
        }
            traffic.SetActive(true);
        StartCoroutine(loadAnim());
            
       
    }

    void selectStringMethod()
    {
        if(MainMenu.levelNo == 1)
        {
            stringIndex = 0;
        } else if(MainMenu.levelNo == 2)
        {
            stringIndex = 1;
        } else if(MainMenu.levelNo == 3)
        {
            stringIndex = 2;
        } else if (MainMenu.levelNo == 4)
        {
            stringIndex = 3;
        } else if (MainMenu.levelNo == 5)
        {
            stringIndex = 4;
        }
    }

    /// <summary>
    /// Stops the typing and starts the level at once, with the same steps as loadLevel_afterText.
    /// </summary>
    public void closePanel()
    {
        // Stopping DisplayTimer holds characterIndex at or below myLength, so Update never starts
        // loadLevel_afterText afterwards, and a pending loadLevel_afterText is stopped as well.
        StopAllCoroutines();
        TextPanel.SetActive(false);
        typeWriterSoud.SetActive(false);
        mysound.SetActive(true);
        if (MainMenu.isLevels)
        {
            myTimer.enabled = true;
        }
        else if (!MainMenu.isLevels)
        {
            myTimer.enabled = false;
        }
        obj.enabled = true;
        traffic.SetActive(true);
        StartCoroutine(loadAnim());
    }

    IEnumerator loadAnim()
    {
        player1.SetActive(true);
        yield return new WaitForSeconds(2f);
        // DestroyImmediate removes player1 at once rather than at the end of the frame.
        DestroyImmediate(player1);
        player2.SetActive(true);
       
    }
}
