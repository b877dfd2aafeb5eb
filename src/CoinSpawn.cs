/*
 * Once at startup, waits four seconds, then spawns one coin copy at a random point with x in
 * -3..3, y in -1..3.5.
 */
using UnityEngine;

public class CoinSpawn : MonoBehaviour
{
    public GameObject coin;
    public void spawnCoin()
    {
        Invoke("coinAppear", 4);
    }

    private void coinAppear()
    {
        Instantiate(coin, new Vector3(Random.Range(-3f, 3f), Random.Range(-1, 3.5f), 0), Quaternion.identity);
    }

    void Start()
    {
        spawnCoin();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
