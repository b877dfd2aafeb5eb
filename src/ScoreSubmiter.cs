using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Submits the player's last score to the leaderboard under the entered name.
/// </summary>
public class ScoreSubmiter : MonoBehaviour
{
    /// <summary>
    /// Input Field Object Text from the scene
    /// </summary>
    public Text inpfield;

    /// <summary>
    /// Button Object from the scene
    /// </summary>
    public Button btn;

    /// <summary>
    /// Highscore Manager Object
    /// </summary>
    public GameObject lbholder;// Highscore Manager

    /// <summary>
    /// Flat Text value from the input field
    /// </summary>
    private string txt;

    /// <summary>
    /// Score From the PlayerPref
    /// </summary>
    private int scr; // Playerpref

    /// <summary>
    /// Gets text from input field and submit the scores of a player
    /// </summary>
    public void getTxt()
    {

        // The typed name is sent as is; an empty name is not rejected here.
        string name = inpfield.text;

        lbholder.GetComponent<lbmanager>().AddNewHighscore(name, scr);
        btn.interactable = false;
        btn.GetComponentInChildren<TextMeshProUGUI>().text = "Submited";
        // The old rows are cleared right after the upload starts, and the refresh after the upload
        // rebuilds them with the title and profile.
        lbholder.GetComponent<lbmanager>().DestroyFields();
    }

    //Loads Start menu. Needed for the onclick event to take place
    public void loadStart()
    {
        SceneManager.LoadScene("MainMenu");//loads start menu
    }

    /// <summary>
    /// Sets up variable for non temporal call of the previous score within the game
    /// </summary>
    // Start is called before the first frame update
    void Start()
    {
        // A missing key reads as 0, so with no game played the submit sends a score of 0.
        scr = PlayerPrefs.GetInt("LocalScore"); 
    }

    // Update is called once per frame
    void Update()
    {

    }
}
