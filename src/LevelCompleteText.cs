/*
 * Fills the level-complete text whenever this component is enabled, choosing the wording by
 * MainMenu.levelNo.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteText : MonoBehaviour {
    public Text myText;

    private void OnEnable()
    {
        OnComplete();
    }
    private void OnDisable()
    {
       
    }

    void OnComplete()
    {
       if(MainMenu.levelNo == 1)
        {
            // Levels 1 and 4 report the coins in PlayerScript.counter and add them to the "coins"
            // total in PlayerPrefs, which reads 0 when nothing is saved yet; each enable adds the
            // count again.
            myText.text = "Level is Completed: Coins = " + PlayerScript.counter;
            int savedCoins = PlayerPrefs.GetInt("coins");
            PlayerPrefs.SetInt("coins", savedCoins + PlayerScript.counter);
        } else if (MainMenu.levelNo == 2)
        {
            myText.text = "your have completed this level";
        }
        else if (MainMenu.levelNo == 3)
        {
            myText.text = "your have completed this level";
        }
        else if (MainMenu.levelNo == 4)
        {
            myText.text = "Level is Completed: Coins = " + PlayerScript.counter;
            int savedCoins = PlayerPrefs.GetInt("coins");
            PlayerPrefs.SetInt("coins", savedCoins + PlayerScript.counter);
        }
        else if (MainMenu.levelNo == 5)
        {
            myText.text = "your have completed this level";
        }
    }
}
