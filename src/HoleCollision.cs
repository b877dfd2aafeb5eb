using UnityEngine;

/// <summary>
/// Entry portal: moves the player that enters it to newloc, the exit portal's position.
/// </summary>
public class HoleCollision : MonoBehaviour
{
    /// <summary>
    /// Set by HoleSpawn or TutorialManagement when the portals are placed.
    /// </summary>
    public Vector3 newloc;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "player")
        {
            collision.gameObject.transform.position = newloc;
        }
    }
}
