/*
 * Shows lvl as a three-bar meter: every frame Update passes lvl to setBars, which finds the
 * children Bar1, Bar2 and Bar3 by name and activates the first lvl of them, hiding the rest.
 * Values outside 0..3 match no branch and leave the bars as they were.
 */
using UnityEngine;

public class StatsDisplayer : MonoBehaviour
{
    /// <summary>
    /// Public, so it can be set in the Inspector; the default 2 lights Bar1 and Bar2.
    /// </summary>
    public int lvl = 2;

    private void setBars(int x)
    {
        if (x == 3)
        {
            transform.gameObject.transform.Find("Bar1").gameObject.SetActive(true);
            transform.gameObject.transform.Find("Bar2").gameObject.SetActive(true);
            transform.gameObject.transform.Find("Bar3").gameObject.SetActive(true);
        }

        if (x == 2)
        {
            transform.gameObject.transform.Find("Bar1").gameObject.SetActive(true);
            transform.gameObject.transform.Find("Bar2").gameObject.SetActive(true);
            transform.gameObject.transform.Find("Bar3").gameObject.SetActive(false);
        }

        if (x == 1)
        {
            transform.gameObject.transform.Find("Bar1").gameObject.SetActive(true);
            transform.gameObject.transform.Find("Bar2").gameObject.SetActive(false);
            transform.gameObject.transform.Find("Bar3").gameObject.SetActive(false);
        }

        if (x == 0)
        {
            transform.gameObject.transform.Find("Bar1").gameObject.SetActive(false);
            transform.gameObject.transform.Find("Bar2").gameObject.SetActive(false);
            transform.gameObject.transform.Find("Bar3").gameObject.SetActive(false);
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        setBars(lvl);
    }
}
