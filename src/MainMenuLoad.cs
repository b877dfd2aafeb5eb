using UnityEngine;

public class MainMenuLoad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // 2 is the marker written by SelectionHandle.Start. Until the shop has been opened once,
        // the defaults are rewritten here on every menu load.
        if(PlayerPrefs.GetInt("SAVED") != 2){
            PlayerPrefs.SetInt("Money", 100);
            PlayerPrefs.SetInt("CurrentEquip", 0);
            // Slot 0 is the free starter ship; the rest start locked.
            PlayerPrefs.SetInt("Button0_locked", 0);
            PlayerPrefs.SetInt("Button1_locked", 1);
            PlayerPrefs.SetInt("Button2_locked", 1);
            PlayerPrefs.SetInt("Button3_locked", 1);
            PlayerPrefs.SetInt("Button4_locked", 1);
            PlayerPrefs.SetInt("Button5_locked", 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
