using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends the run: saves why it ended and its score for GameOverText, then loads the game over scene.
/// </summary>
public class ExitManager : MonoBehaviour
{
    /// <summary>
    /// Needs a SCRxESpawn on the same GameObject for the run's score.
    /// </summary>
    public void GameOverExit(string reason)
    {
        PlayerPrefs.SetString("DReport", reason);
        PlayerPrefs.SetInt("LocalScore", gameObject.GetComponent<SCRxESpawn>().score);
        SceneManager.LoadScene("GameOver");
    }
}
