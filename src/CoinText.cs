using UnityEngine;
using TMPro;

public class CoinText : MonoBehaviour
{
    public TextMeshProUGUI txt;
    public int coin;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Read from PlayerPrefs every frame so changes made elsewhere appear without notifying
        // this object.
        coin = PlayerPrefs.GetInt("Money");

        txt.text = "" + coin;
    }
}
