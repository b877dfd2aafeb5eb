/*
 * Sets up the game-over screen from PlayerPrefs: it compares this run's score with the saved high
 * score, stores any new record, and prints both with the death report. All three buttons start
 * disabled; after one second unlock1 enables button1 and button3, while unlock2 enables button2
 * and relabels it only on a new record or when NewScore was already 2.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class GameOverText : MonoBehaviour
{
    public TextMeshProUGUI txt;
    public TextMeshProUGUI txt2;
    private int score, highscore;

    public GameObject button1;
    public GameObject button2;
    public GameObject button3;

    private string report = "";

    private void unlock1()
    {
        button1.GetComponent<Button>().interactable = true;
        button3.GetComponent<Button>().interactable = true;
    }

    private void unlock2()
    {
        button2.GetComponent<Button>().interactable = true;
        txt2.text = "Submit LeaderBoard";
    }


    void Start()
    {
        button1.GetComponent<Button>().interactable = false;
        button2.GetComponent<Button>().interactable = false;
        button3.GetComponent<Button>().interactable = false;
        txt2.text = "Get New HighScore";
        report = PlayerPrefs.GetString("DReport");

        score = PlayerPrefs.GetInt("LocalScore");
        // A tie is not a record; NewScore is never cleared here, so a past record keeps button2
        // unlocked on later runs.
        if (score > PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore",score);
            highscore = score;
            PlayerPrefs.SetInt("NewScore", 2);
            Invoke("unlock1", 1);
            Invoke("unlock2", 1);
        }
        else
        {
            highscore = PlayerPrefs.GetInt("HighScore");
            Invoke("unlock1", 1);
            if(PlayerPrefs.GetInt("NewScore") == 2)
            {
                Invoke("unlock2", 1);
            }
        }
    }

 
    void Update()
    {
        txt.text = "High Score: " + highscore + "\n\nScore: " + score+"\n\n<u>Death Report:</u>\n\n<i>"+report+"</i>";
    }
}
