using UnityEngine;

/// <summary>
/// Moves the player upwards based off its speed. Also ends the game when the player enters the enemy portal.
/// </summary>
public class PlayerMove : MonoBehaviour
{
    /// <summary>
    /// Speed of Player
    /// </summary>
    public float speed = 1.9f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnCollisionEnter(Collision collision)
    {
        // If it goes through the portal the game is over.
        if (collision.gameObject.name == "Ground")
        {
            GameObject.Find("EventManager").GetComponent<ExitManager>().GameOverExit("Entered Enemy Portal");
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The player moves up at the speed in units per second along local y.
        this.gameObject.transform.Translate(new Vector3(0f, 1 * speed * Time.deltaTime, 0f));
    }
}
