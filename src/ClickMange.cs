/*
 * Receives item clicks in the shop. Each setValue method writes a fixed index into
 * SelectionHandle.activeNum, and changeEquip saves the current index as CurrentEquip.
 */
using UnityEngine;

public class ClickMange : MonoBehaviour
{
    public GameObject selectionHandler;
     
    public void setValue0(){
        selectionHandler.GetComponent<SelectionHandle>().activeNum = 0;
    }
    public void setValue1(){
        selectionHandler.GetComponent<SelectionHandle>().activeNum = 1;
    }
    public void setValue2(){
        selectionHandler.GetComponent<SelectionHandle>().activeNum = 2;
    }
    public void setValue3(){
        selectionHandler.GetComponent<SelectionHandle>().activeNum = 3;
    }
    public void setValue4(){
        selectionHandler.GetComponent<SelectionHandle>().activeNum = 4;
    }
    public void setValue5(){
        selectionHandler.GetComponent<SelectionHandle>().activeNum = 5;
    }
    
    public void changeEquip(){
        // Saves whatever index is selected at the time, including -1 when no item has been picked.
        PlayerPrefs.SetInt("CurrentEquip", selectionHandler.GetComponent<SelectionHandle>().activeNum);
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
