using UnityEngine;

public class OutComeToggle : MonoBehaviour
{
    public GameObject pannelUI;
    public void ToggleActivate(){
        // This only hides the buy result panel that SucessBuy or FailBuy opened.
        pannelUI.SetActive(false);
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
