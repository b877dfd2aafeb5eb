using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{
    //Stuff for loading busiess
    public bool pressed = false;
    //Loads the game
    public void LoadMainGame(){
        SceneManager.LoadScene("MainGame");
    }
    /// <summary>
    /// This does not load anything itself; it releases the held async load in LoadBG.
    /// </summary>
    public void ConditionalLoadMainGame(){
       pressed = true;
    }
    // Loads shop
    public void LoadShop(){
        SceneManager.LoadScene("ShopScene");
    }
    //Pause button onclick active
    public void LoadMainMenu(){
        SceneManager.LoadScene("MainMenu");
    }
    // Loads the leaderboard submit
    public void LoadLeaderBoardSubmit(){
        SceneManager.LoadScene("LeaderBoardV1");
        // This runs after LoadScene is requested, which is fine because the scene switch happens
        // later in the frame.
        PlayerPrefs.SetInt("NewScore", 0); //set back to zero so this scene doesn't load again if clicked
    }
    // Loads the leaderboard view screen
    public void LoadLeaderBoardView(){
        SceneManager.LoadScene("LeaderBoardV2");
    }

    // /Exits the game
    public void ExitGame(){
        Application.Quit();
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
