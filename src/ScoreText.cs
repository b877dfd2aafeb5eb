using UnityEngine;
using TMPro;

public class ScoreText : MonoBehaviour
{
    public TextMeshProUGUI txt;

    /// <summary>
    /// Needs a SCRxESpawn on the same GameObject; it is called by AddScore after each increment.
    /// </summary>
    public void UpdateScore()
    {
        txt.text = "Score: " + gameObject.GetComponent<SCRxESpawn>().score;
    }

    // Start is called before the first frame update
    void Start()
    {
        txt.text = "Score: " + gameObject.GetComponent<SCRxESpawn>().score;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
