/*
 * Runs one shop item button. Start hooks it to the shared buy button on the SelectionHandle
 * object. Update reads that handle's selected index each frame to set this button's label and to
 * choose whether buy or equip can be pressed. Lock state is saved in PlayerPrefs under
 * Button{n}_locked, and the worn item under CurrentEquip.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonStats : MonoBehaviour
{
    /// <summary>
    /// Copy of SelectionHandle.activeNum that only Update refreshes, so PurchaseItem acts on the
    /// latest frame's selection.
    /// </summary>
    int activeNum;
    /// <summary>
    /// 1 means locked and 0 means unlocked. It stays -1 until SelectionHandle.Start loads it from
    /// PlayerPrefs.
    /// </summary>
    public int locked = -1;
    public int equiped = -1;
    public int price = 700;
    /// <summary>
    /// SelectionHandle.Start sets this to the item index 0 to 5. The -2 default matches neither a
    /// real index nor the -1 no-selection value.
    /// </summary>
    public int active = -2;
    GameObject selectionHandle;
    // Start is called before the first frame update
    void Start()
    {
        selectionHandle = GameObject.Find("SelectionHandleObject");
        selectionHandle.GetComponent<SelectionHandle>().BuyButton.onClick.AddListener(
            delegate{
            PurchaseItem();
            }
            );
    }

    void PurchaseItem(){
        // One click fires this listener on every item button. The index check lets only the
        // selected one act, and the second check blocks buying the item already worn.
        if(active == activeNum && active != PlayerPrefs.GetInt("CurrentEquip")){
            if(PlayerPrefs.GetInt("Money") >= price){
                // Example: with Money 120 and price 75, Money becomes 45 and the saved lock flag
                // becomes 0.
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - price);
                selectionHandle.GetComponent<SelectionHandle>().SucessBuy();
                locked = 0;
                PlayerPrefs.SetInt("Button" + activeNum + "_locked", locked);
            }
            else{
                selectionHandle.GetComponent<SelectionHandle>().FailBuy();
            }
        }
        
    }
    // Update is called once per frame
    void Update()
    {   if(active == PlayerPrefs.GetInt("CurrentEquip")){
        equiped = 1;
        gameObject.GetComponentInChildren<TextMeshProUGUI>().text = "EQUIPED";
    }
    else{
        equiped = 0;
    }
        activeNum = selectionHandle.GetComponent<SelectionHandle>().activeNum;
        // A selected item that is already worn disables both shop buttons, so it can be neither
        // bought again nor equipped again.
        if(active == activeNum && equiped == 1){
            gameObject.GetComponent<Button>().interactable = true;
            gameObject.GetComponentInChildren<TextMeshProUGUI>().text = "EQUIPED";
            selectionHandle.GetComponent<SelectionHandle>().BuyButton.interactable = false;
            selectionHandle.GetComponent<SelectionHandle>().EquipButton.interactable = false;
        }

        if(equiped != 1){
            if(locked == 0){
                    gameObject.GetComponent<Button>().interactable = true;
                }
                if(active == activeNum){
                    gameObject.GetComponentInChildren<TextMeshProUGUI>().text = "SELECTED";
                    if(locked == 1){
                        selectionHandle.GetComponent<SelectionHandle>().BuyButton.interactable = true;
                        selectionHandle.GetComponent<SelectionHandle>().EquipButton.interactable = false;
                    }
                    if(locked == 0){
                        selectionHandle.GetComponent<SelectionHandle>().BuyButton.interactable = false;
                        selectionHandle.GetComponent<SelectionHandle>().EquipButton.interactable = true;
                    }
                    
                }
                else if(locked == 1){
                    // Locked items that are not selected show their price followed by a
                    // TextMeshPro sprite tag.
                    gameObject.GetComponentInChildren<TextMeshProUGUI>().text = price.ToString() + " <sprite=0>";
                }
                else{
                    gameObject.GetComponentInChildren<TextMeshProUGUI>().text = "AVAILABLE";
                }
        }
        
    }
}
