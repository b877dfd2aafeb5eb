/*
 * Runs a scripted tutorial as a chain of stages. Update lets half a second of play pass, freezes
 * time, shows ButtonImage1 and wires its child Button to Stage1Complete; each stage then shows the
 * next prompt and hooks the following stage to a button click or a timed Invoke. The last stage
 * saves Tutorial as 1 and loads the MainGame scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TutorialManagement : MonoBehaviour
{
    public GameObject ButtonImage1;
    public GameObject ButtonImage2;
    public GameObject ButtonImage3;
    public GameObject ButtonImage4;
    public Button AttackButton;
    public GameObject Portal1;
    public GameObject Portal2;
    public GameObject Portal3;
    public GameObject player;
    private GameObject entryPortal;
    private float tim = 0;
    private bool paused = false, stageInit = false;

    private void Stage1Complete()
    {
        Portal1.gameObject.transform.position = new Vector3(0, 1.3f, 0);
        Portal1.gameObject.transform.rotation = Quaternion.Euler(new Vector3(60, 0, 0));
        Portal1.SetActive(true);
        ButtonImage1.gameObject.SetActive(false);
        ButtonImage2.gameObject.SetActive(true);
        ButtonImage2.transform.Find("Button").GetComponent<Button>().onClick.AddListener(Stage2Complete);
    }

    private void Stage2Complete()
    {
        Portal1.SetActive(false);
        Portal2.gameObject.transform.position = new Vector3(0, 1.3f, 0);
        Portal2.gameObject.transform.rotation = Quaternion.Euler(new Vector3(60, 0, 0));
        // Portal2 takes Portal1's old spot, and its HoleCollision destination is the point where
        // Portal3 is placed next.
        Portal2.GetComponent<HoleCollision>().newloc = new Vector3(-2.45f,5 ,0);
        Portal2.SetActive(true);
        Portal3.gameObject.transform.position = new Vector3(-2.45f, 5, 0);
        Portal3.gameObject.transform.rotation = Quaternion.Euler(new Vector3(60, 0, 0));
        Portal3.SetActive(true);
        ButtonImage2.gameObject.SetActive(false);
        Time.timeScale = 1;
        // Invoke counts scaled time, so this delay and the one in Stage4Complete only elapse
        // because timeScale was set back to 1 just before.
        Invoke("Stage3Complete", 2);
    }

    private void Stage3Complete()
    {
        // Freezes play again until the attack button is pressed.
        Time.timeScale = 0;
        ButtonImage3.gameObject.SetActive(true);
        AttackButton.interactable = true;
        AttackButton.onClick.AddListener(Stage4Complete);
    }

    private void Stage4Complete()
    {
        Time.timeScale = 1;
        Invoke("Stage5Complete", 1);
    }

    private void Stage5Complete()
    {
        player.GetComponent<PlayerMove>().speed = 0;
        player.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        ButtonImage3.gameObject.SetActive(false);
        ButtonImage4.gameObject.SetActive(true);
        Invoke("Stage6Complete", 3);
    }

    private void Stage6Complete()
    {
        PlayerPrefs.SetInt("Tutorial", 1);
        SceneManager.LoadScene("MainGame");
    }

    void Start()
    {
        
    }

    void Update()
    {
        // Once paused, control falls to the else branch, but deltaTime is 0 while timeScale is 0,
        // so tim stops advancing; stageInit keeps the listener below from being added more than
        // once.
        if(tim >= 0.5f && !paused)
        {
            Time.timeScale = 0;
            paused = true;
        }
        else
        {
            tim += Time.deltaTime;
        }

        if(paused && !stageInit)
        {
            ButtonImage1.gameObject.SetActive(true);
            ButtonImage1.transform.Find("Button").GetComponent<Button>().onClick.AddListener(Stage1Complete);
            stageInit = true;
        }
    }
}
