using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using TMPro;

/// <summary>
/// Id of score from create function based off dreamlo
/// </summary>
public struct Highscore
{
    public string username;
    public int score;

    /// <summary>
    /// Initializer of highscore fields
    /// </summary>
    /// <param name="_username"> User's name </param>
    /// <param name="_score"> Player's score</param>
    public Highscore(string _username, int _score)
    {
        username = _username;
        score = _score;
    }
}

/// <summary>
/// Leaderboard Manager that controls the buttons and the GET POST requests
/// </summary>
public class lbmanager : MonoBehaviour
{
    // URL from DreamLo Server
    // https://dreamlo.com/lbinfo.aspx?action=pipe
    const string privateCode = "YOUR_DREAMLO_PRIVATE_CODE";
    const string publicCode = "YOUR_DREAMLO_PUBLIC_CODE";
    const string webURL = "http://dreamlo.com/lb/";
    // end dreamlo.com

    /// <summary>
    /// Array Of HighScores for search function/display
    /// </summary>
    public Highscore[] highscoresList;

    /// <summary>
    /// Button Object From the Scene
    /// </summary>
    public Button btn;

    /// <summary>
    /// Sumbit Button That will post request and turn into a search button
    /// </summary>
    public Button btnSumbit;

    int len;
    bool submited;

    /// <summary>
    /// Linked to the temp containers for destry on job
    /// </summary>
    private List<Button> childrenBtn = new List<Button>();

    /// <summary>
    /// Search parameter as a text field to search
    /// </summary>
    private string txtsearch = string.Empty;

    /// <summary>
    /// Calls to download from dreamlo
    /// </summary>
    // Start is called before the first frame update
    void Start()
    {
        DownloadHighscores(); //calls to GET data
        // Submitting stays disabled until the first download has filled the list, so a score can't
        // be sent before the fields exist.
        btnSumbit.interactable = false;
    }

    /// <summary>
    /// Starts of the uploading coroutine with the specified username and score
    /// </summary>
    /// <param name="username">Player Name</param>
    /// <param name="score">Player Score</param>
    public void AddNewHighscore(string username, int score)
    {
        StartCoroutine(UploadNewHighscore(username, score));
        // The name to look up is captured only on the first submit. Later calls upload but keep
        // the earlier search name.
        if (!submited)
        {
            txtsearch = username;
        }
    }

    /// <summary>
    /// Coroutine for svaing to dreamlo.com and refreshing the page
    /// </summary>
    /// <param name="username">Player Name</param>
    /// <param name="score">Player Score</param>
    /// <returns></returns>
    public IEnumerator UploadNewHighscore(string username, int score)
    {
        // The name is URL-escaped so spaces or slashes cannot split the path; the score is an int,
        // so it goes in as plain digits.
        WWW www = new WWW(webURL + privateCode + "/add/" + WWW.EscapeURL(username) + "/" + score);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            // The list is refreshed only after a submit has happened, so the new entry shows up in
            // the rebuilt list along with the profile rows.
            if (submited)
            {
                DownloadHighscores();
            }
        }
        else
        {
            print("Error uploading: " + www.error);
        }
    }

    // Controls the request methog
    public void DownloadHighscores()
    {
        // This is started by string name, so renaming the coroutine without updating the string
        // makes it silently do nothing.
        StartCoroutine("DownloadHighscoresFromDatabase");
    }

    /// <summary>
    /// Downloads the highscore list thru IEnumerator
    /// </summary>
    /// <returns> Highscore List Fulfillment </returns>
    IEnumerator DownloadHighscoresFromDatabase()
    {
        WWW www = new WWW(webURL + publicCode + "/pipe/");
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            // The list is rebuilt only on success; on a network error the previous list and fields
            // stay as they are.
            FormatHighscores(www.text);
        }
        else
        {
            print("Error Downloading: " + www.error);
        }

    }
    /// <summary>
    /// Creates title fields for profile if added to list
    /// </summary>
    private void createTitle()
    {
        // These two header cells come first so they sit above the profile row in the parent
        // layout; child order sets the display order.
        Button btnClone = Instantiate(btn, new Vector3(0f, 0f, 0f), Quaternion.identity);
        btnClone.GetComponentInChildren<TextMeshProUGUI>().text = "Name";
        btnClone.transform.SetParent(gameObject.transform);
        btnClone.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        ColorBlock cb = btnClone.GetComponent<Button>().colors;
        // The header cells take the disabled colour, which is what shows while the button is not
        // interactable.
        cb.disabledColor = new Color(0.8679245f, 0.5936276f, 0.8679245f, 1f);
        btnClone.GetComponent<Button>().colors = cb;
        childrenBtn.Add(btnClone);


        Button btnClone2 = Instantiate(btn, new Vector3(0f, 0f, 0f), Quaternion.identity);
        btnClone2.GetComponentInChildren<TextMeshProUGUI>().text = "Score and Rank";
        btnClone2.transform.SetParent(gameObject.transform);
        btnClone2.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        ColorBlock cb2 = btnClone2.GetComponent<Button>().colors;
        cb2.disabledColor = new Color(0.8679245f, 0.5936276f, 0.8679245f, 1f);
        btnClone2.GetComponent<Button>().colors = cb;
        childrenBtn.Add(btnClone2);

        // The profile row is built straight after the headers, so it always follows them.
        createProfile(txtsearch);
    }

    /// <summary>
    /// Creates the Profile from the fields
    /// </summary>
    /// <param name="username">Player name</param> 
    private void createProfile(string username)
    {
        // When the name is not in the list, no profile row is built.
        int num = rankSearch(username);
        if (num < 0)
        {
            return;
        }
        Button btnClone = Instantiate(btn, new Vector3(0f, 0f, 0f), Quaternion.identity);
        btnClone.GetComponentInChildren<TextMeshProUGUI>().text = highscoresList[num].username;
        btnClone.transform.SetParent(gameObject.transform);
        btnClone.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        childrenBtn.Add(btnClone);


        Button btnClone2 = Instantiate(btn, new Vector3(0f, 0f, 0f), Quaternion.identity);
        // The rank is shown 1-based. For example, index 2 is shown as "Rank: 3".
        btnClone2.GetComponentInChildren<TextMeshProUGUI>().text = "Rank: " + (num+1) +" Score: " + highscoresList[num].score;
        btnClone2.transform.SetParent(gameObject.transform);
        btnClone2.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        childrenBtn.Add(btnClone2);

    }

    /// <summary>
    /// Creates the fields from the highscore searches
    /// </summary>
    private void createField()
    {
        // At most 8 rows are shown. For example, 20 entries give 8 rows and 5 entries give 5.
        if (highscoresList.Length < 8)
        {
            len = highscoresList.Length;
        }
        else
        {
            len = 8;
        }
        // Creates the fields
        for (var i = 0; i < len; ++i)
        {
            Button btnClone = Instantiate(btn, new Vector3(0f, 0f, 0f), Quaternion.identity);
            btnClone.GetComponentInChildren<TextMeshProUGUI>().text = highscoresList[i].username;
            btnClone.transform.SetParent(gameObject.transform);
            btnClone.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            childrenBtn.Add(btnClone);


            Button btnClone2 = Instantiate(btn, new Vector3(0f, 0f, 0f), Quaternion.identity);
            btnClone2.GetComponentInChildren<TextMeshProUGUI>().text = highscoresList[i].score.ToString();
            btnClone2.transform.SetParent(gameObject.transform);
            btnClone2.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
            childrenBtn.Add(btnClone2);

        }
        // After the first submit this stays off, which keeps a second score from being sent from
        // the same screen.
        if (!submited)
        {
            btnSumbit.interactable = true;
        }
       
    }

    // Finds the rank of the profile specified by the user
    public int rankSearch(string name)
    {
        // The first exact, case-sensitive match wins. Duplicate names resolve to the
        // highest-ranked one, since the list arrives in server order. No match gives -1.
        var ct = highscoresList.Length;
        int val = -1;
        for (var i = 0; i < ct; ++i)
        {
            if (name == highscoresList[i].username)
            {
                val = i;
                break;
            }
        }
        return val;
    }

    // Controlls the destroy method
    public void DestroyFields()
    {
        // Only the first len*2 children are removed. Buttons added later, such as headers or
        // profile rows, are not counted by len.
        for (var i = 0; i < len * 2; ++i)
        {
            Destroy(childrenBtn[i].gameObject);
        }
        // Setting this makes later uploads trigger a refresh and makes the next format add the
        // header and profile rows.
        submited = true;
    }

    // Method to format the data into string form
    private void FormatHighscores(string textStream)
    {
        // Empty lines are dropped, so a trailing newline does not produce an empty entry. An empty
        // response yields an empty list.
        string[] dataString = textStream.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        highscoresList = new Highscore[dataString.Length];

        for (int i = 0; i < dataString.Length; i++)
        {
            // Each line is pipe-separated with the name first and the score second. A line without
            // a second field, or one with a non-numeric score, throws here.
            string[] data = dataString[i].Split('|');
            string username = data[0];
            int score = int.Parse(data[1]);
            highscoresList[i] = new Highscore(username, score);
        }

        // The rows are built before the title so the top list always comes ahead of the header and
        // profile.
        createField();
        if (submited)
        {
            createTitle();
        }
       
    }
}
