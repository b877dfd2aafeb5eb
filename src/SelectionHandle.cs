/*
 * Acts as the shop's central state. Start copies each of the six item buttons' saved lock flags
 * into their ButtonStats, and gives each its index and price. Start then marks the save as set up.
 * Update turns the selected index into levels for three stat bars each frame. ButtonStats reads
 * activeNum, BuyButton and EquipButton from here and calls SucessBuy or FailBuy after a purchase
 * attempt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;

public class SelectionHandle : MonoBehaviour
{
    //Button access points for tracking statuses
    public Button button0;
    public Button button1;
    public Button button2;
    public Button button3;
    public Button button4;
    public Button button5;
    public Button BuyButton;
    public Button EquipButton;
    public GameObject pannelUI;
    public TextMeshProUGUI messageInfo;
    //Meter pieces
    public int activeNum = -1; // Index of the currently selected item

    public GameObject ReloadBar;
    public GameObject SpeedBar;
    public GameObject DamageBar; 
    //BUY SUCCESS
    public void SucessBuy(){
        // Both results reuse one panel and change only its message text.
        pannelUI.SetActive(true);
        messageInfo.text = "SUCCESSFULLY UNLOCKED";
    }
    //BUY Fail
    public void FailBuy(){
        pannelUI.SetActive(true);
        messageInfo.text = "INSUFFICENT FUNDS";
    }
    // Start is called before the first frame update
    void Start()
    {
        // Each button gets its saved lock flag and its index. Item 0 is left at the ButtonStats
        // default price.
        button0.GetComponent<ButtonStats>().locked = PlayerPrefs.GetInt("Button0_locked");
        button0.GetComponent<ButtonStats>().active = 0;
        button1.GetComponent<ButtonStats>().locked = PlayerPrefs.GetInt("Button1_locked");
        button1.GetComponent<ButtonStats>().active = 1;
        // Prices are written here at Start, so any price set in the inspector for items 1 to 5 is
        // replaced.
        button1.GetComponent<ButtonStats>().price = 50;
        button2.GetComponent<ButtonStats>().locked = PlayerPrefs.GetInt("Button2_locked");
        button2.GetComponent<ButtonStats>().active = 2;
        button2.GetComponent<ButtonStats>().price = 50;
        button3.GetComponent<ButtonStats>().locked = PlayerPrefs.GetInt("Button3_locked");
        button3.GetComponent<ButtonStats>().active = 3;
        button3.GetComponent<ButtonStats>().price = 75;
        button4.GetComponent<ButtonStats>().locked = PlayerPrefs.GetInt("Button4_locked");
        button4.GetComponent<ButtonStats>().active = 4;
        button4.GetComponent<ButtonStats>().price = 75;
        button5.GetComponent<ButtonStats>().locked = PlayerPrefs.GetInt("Button5_locked");
        button5.GetComponent<ButtonStats>().active = 5;
        button5.GetComponent<ButtonStats>().price = 75;
        // Once SAVED is 2, MainMenuLoad no longer resets Money, CurrentEquip or the lock flags.
        PlayerPrefs.SetInt("SAVED", 2);
    }

    // Update is called once per frame
    void Update()
    {
        // With nothing selected, both shop buttons are turned off and all bars show level 0.
        if(activeNum == -1){
            BuyButton.interactable = false;
            EquipButton.interactable = false;
            ReloadBar.GetComponent<StatsDisplayer>().lvl = 0;
            SpeedBar.GetComponent<StatsDisplayer>().lvl = 0;
            DamageBar.GetComponent<StatsDisplayer>().lvl = 0;

        }
        // Items 0 to 5 each get a fixed reload, speed and damage level. Any other value leaves the
        // bars as they were.
        if(activeNum == 0){

            ReloadBar.GetComponent<StatsDisplayer>().lvl = 1;
            SpeedBar.GetComponent<StatsDisplayer>().lvl = 1;
            DamageBar.GetComponent<StatsDisplayer>().lvl = 1;
        }
        if(activeNum == 1){
            ReloadBar.GetComponent<StatsDisplayer>().lvl = 2;
            SpeedBar.GetComponent<StatsDisplayer>().lvl = 1;
            DamageBar.GetComponent<StatsDisplayer>().lvl = 2;
        }
        if(activeNum == 2){
            ReloadBar.GetComponent<StatsDisplayer>().lvl = 2;
            SpeedBar.GetComponent<StatsDisplayer>().lvl = 2;
            DamageBar.GetComponent<StatsDisplayer>().lvl = 1;
        }

        if(activeNum == 3){
            ReloadBar.GetComponent<StatsDisplayer>().lvl = 2;
            SpeedBar.GetComponent<StatsDisplayer>().lvl = 2;
            DamageBar.GetComponent<StatsDisplayer>().lvl = 2;
        }
        if(activeNum == 4){
            ReloadBar.GetComponent<StatsDisplayer>().lvl = 1;
            SpeedBar.GetComponent<StatsDisplayer>().lvl = 3;
            DamageBar.GetComponent<StatsDisplayer>().lvl = 2;
        }
        if(activeNum == 5){
            ReloadBar.GetComponent<StatsDisplayer>().lvl = 3;
            SpeedBar.GetComponent<StatsDisplayer>().lvl = 1;
            DamageBar.GetComponent<StatsDisplayer>().lvl = 2;
        }
    }
}
