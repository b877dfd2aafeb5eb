using UnityEngine;

/// <summary>
/// Coin pick-up: the player that touches the coin gets one more "Money" and the next coin is spawned.
/// </summary>
public class CoinCollision : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "player")
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1);
            Destroy(this.gameObject);
            // CoinSpawn makes one coin a call, so each pick-up asks for the next.
            GameObject.Find("EventManager").GetComponent<CoinSpawn>().spawnCoin();
        }
    }
}
