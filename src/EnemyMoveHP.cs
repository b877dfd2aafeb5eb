using UnityEngine;

/// <summary>
/// Controls the enemy's health and its movement.
/// </summary>

public class EnemyMoveHP : MonoBehaviour
{

    //enemy attributes
    /// <summary>
    /// Enemy prefab of weak effect explosion
    /// </summary>
    public GameObject explosionMini;

    /// <summary>
    /// Enemy prefab of bigger explosion when dying
    /// </summary>
    public GameObject explosionBig;

    /// <summary>
    /// Speed of Enemy
    /// </summary>
    public float speed = 1.0f;

    /// <summary>
    /// Health of Enemy
    /// </summary>
    public float HP = 10f;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "laser")// If a bullet hits the enemy
        {
            Destroy(collision.gameObject);
            // The collision between the enemy and this laser is ignored before the damage is
            // applied, so the same laser collider is not processed again.
            Physics.IgnoreCollision(this.gameObject.GetComponent<Collider>(), collision.gameObject.GetComponent<Collider>());
            HP -= collision.gameObject.GetComponent<LaserMove>().damage;
            // Reaching exactly 0 HP counts as a kill. For example, 10 HP hit by one 10-damage
            // laser dies.
            if (HP <= 0) // if its about to die
            {
                Destroy(this.gameObject);
                // Explosions are placed 1 unit nearer the camera on z so they draw in front of the
                // ship.
                Instantiate(explosionBig, new Vector3(transform.position.x, transform.position.y, transform.position.z - 1.0f), Quaternion.identity);
                // Score is added only on a kill, not on hits that leave the enemy alive.
                GameObject.Find("EventManager").GetComponent<SCRxESpawn>().AddScore();
            }
            else // if it is not about to die just damaged
            {
                Instantiate(explosionMini, new Vector3(transform.position.x, transform.position.y, transform.position.z - 1.0f), Quaternion.identity);
            }
        }
        else if (collision.gameObject.tag == "player") // if you kamakazed the enemy
        {
            Physics.IgnoreCollision(this.gameObject.GetComponent<Collider>(), collision.gameObject.GetComponent<Collider>());
            Destroy(this.gameObject);
            // Ramming an enemy ends the game immediately; no score is added.
            GameObject.Find("EventManager").GetComponent<ExitManager>().GameOverExit("Collision Enemy Ship");
        }
        else // if something else like level bounds of the risk area
        {
            Debug.Log("Collision With something else!");
            Physics.IgnoreCollision(this.gameObject.GetComponent<Collider>(), collision.gameObject.GetComponent<Collider>());
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.tag != "SpaceShip3") // if not the third ship it moves in a regular linear fashion
        {
            // The local-space move can drift x on rotated ships, so x is restored after the move
            // to keep the path vertical.
            float tempX = transform.position.x;
            this.gameObject.transform.Translate(new Vector3(0.0f, speed * Time.deltaTime, 0.0f));
            this.gameObject.transform.position = new Vector3(tempX, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
            //Loss condition
            if (this.gameObject.transform.position.y > 7.8f)
            {
                Destroy(this.gameObject);
                GameObject.Find("EventManager").GetComponent<ExitManager>().GameOverExit("Enemy Breached Border");
            }
        }
        else // Else! Freaky Ship Movement
        {
            // This ship moves along its local z; z is then pinned to 0 so it stays in the play
            // plane and only x/y change.
            this.gameObject.transform.Translate(new Vector3(0.0f,0.0f, speed * Time.deltaTime));
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, 0.0f);
            //Loss condition
            if (this.gameObject.transform.position.y > 7.8f)
            {
                Destroy(this.gameObject);
                GameObject.Find("EventManager").GetComponent<ExitManager>().GameOverExit("Enemy Breached Border");
            }
        }
        
    }
}
