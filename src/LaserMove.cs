using UnityEngine;

/// <summary>
/// Controls the laser bullet movement based off its speed.
/// </summary>
public class LaserMove : MonoBehaviour
{
    /// <summary>
    /// Speed of the laser or bullet
    /// </summary>
    public float speed = 10f;

    /// <summary>
    /// Damage of the laser
    /// </summary>
    public float damage = 10f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Lasers travel along local -y at their speed per second; the sign must oppose the
        // player's upward travel.
        this.gameObject.transform.Translate(new Vector3(0f, -1 * speed * Time.deltaTime, 0f));
        
        // Below y -6 the laser is off-screen and is removed to keep it from living forever.
        if(this.gameObject.transform.position.y < -6)
        {
            Destroy(this.gameObject);
        }
    }
}
