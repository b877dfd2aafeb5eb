using UnityEngine;

/// <summary>
/// Fires the player's laser when the attack button is pressed, once the ship has reloaded.
/// </summary>
public class attackEvent : MonoBehaviour
{
    /// <summary>
    /// Laser prefab
    /// </summary>
    public GameObject laser;

    /// <summary>
    /// Damage of the laser, set by ShopSetValues
    /// </summary>
    public float dmg = 10;

    /// <summary>
    /// Speed of the laser, set by ShopSetValues
    /// </summary>
    public float spd = 10;

    /// <summary>
    /// Reload gained per second; a shot needs 10, so 5 fires every 2 seconds
    /// </summary>
    public float reloadSpeed = 5;

    // The ship starts loaded.
    private float reload = 10;

    /// <summary>
    /// Onclick of the attack button. A press before the ship has reloaded fires nothing.
    /// </summary>
    public void Attack()
    {
        if (reload >= 10)
        {
            GameObject shot = Instantiate(laser, transform.position, Quaternion.identity);
            shot.GetComponent<LaserMove>().damage = dmg;
            shot.GetComponent<LaserMove>().speed = spd;
            reload = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (reload < 10)
        {
            reload += reloadSpeed * Time.deltaTime;
        }
    }
}
