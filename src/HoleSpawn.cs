/*
 * Places a pair of holes where the player clicks, ignoring clicks at world y of -2.5 or below.
 * holespawn cycles 0, 1, 2: the first click shows HoleList[0] at the click point. The second click
 * hides it, shows HoleList[1] where it stood with its HoleCollision newloc set to the click, and
 * shows HoleList[2] at the click. A click in state 2 hides all three and starts again as if in
 * state 0, and any other holespawn value ignores clicks.
 */
using System.Collections.Generic;
using UnityEngine;

public class HoleSpawn : MonoBehaviour
{
    public GameObject Aentryhole, Ientryhole,exithole;
    List<GameObject> HoleList = new List<GameObject>();
    Vector3 clickposition = -Vector3.one;
    public int holespawn;

    void Start()
    {
        // Update reads holes by index, so this add order fixes which object each index means.
        HoleList.Add(Ientryhole);
        HoleList.Add(Aentryhole);
        HoleList.Add(exithole);
    }

 
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The 11.5 is the projection depth from the camera; only x and y are kept, since holes
            // sit at z = 0.
            clickposition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 11.5f));
            float x = clickposition.x;
            float y = clickposition.y;

            if (y > -2.5f)
            {
                if (holespawn == 0 || holespawn == 2)
                {
                    if (holespawn == 2)
                    {
                        HoleList[0].SetActive(false);
                        HoleList[1].SetActive(false);
                        HoleList[2].SetActive(false);
                        holespawn = 0;
                    }
                    HoleList[0].transform.position = new Vector3(x, y, 0);
                    HoleList[0].transform.rotation = Quaternion.Euler(new Vector3(60, 0, 0));
                    HoleList[0].SetActive(true);
                    holespawn++;
                }
                else if (holespawn == 1)
                {
                    float A_x = HoleList[0].gameObject.transform.position.x;
                    float A_y = HoleList[0].gameObject.transform.position.y;
                    HoleList[1].transform.position = new Vector3(A_x, A_y, 0);
                    HoleList[1].transform.rotation = Quaternion.Euler(new Vector3(60, 0, 0));
                    HoleList[1].GetComponent<HoleCollision>().newloc = new Vector3(x, y, 0);
                    HoleList[1].SetActive(true);
                    HoleList[0].SetActive(false);

                    HoleList[2].transform.position = new Vector3(x, y, 0);
                    HoleList[2].transform.rotation = Quaternion.Euler(new Vector3(60, 0, 0));
                    HoleList[2].SetActive(true);
                    holespawn++;

                }
            }
        }
    }
}
