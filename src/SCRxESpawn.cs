/*
 * Spawns enemy ships below the screen on a timer and raises difficulty with score. AddScore
 * increments score and asks a ScoreText on the same GameObject to refresh. Each frame, Update
 * widens the ship-type range at scores 5 and 12 and shortens the interval at multiples of ten from
 * 20, using stopUpdate so each step applies once while the score stays on that value.
 */
using UnityEngine;

public class SCRxESpawn : MonoBehaviour
{
    public GameObject Ship1, Ship2, Ship3;
    public int score=0;
    private float tim = 0;
    public float spawnTim = 3;
    private bool stopUpdate = false;
    private int range = 1;

    public void AddScore()
    {
        score++;
        gameObject.GetComponent<ScoreText>().UpdateScore();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        tim += Time.deltaTime;

        // stopUpdate latches this step while score is 5; reaching 6 clears it so the step at 12
        // can fire.
        if (score == 5 && !stopUpdate)
        {
            range++;
            stopUpdate = true;
        }

        if(score == 6)
        {
            stopUpdate = false;
        }

        if(score == 12 && !stopUpdate)
        {
            range++;
            stopUpdate = true;
        }

        if(score == 13)
        {
            stopUpdate = false;
        }

        // From 20 on, each multiple of ten cuts the interval by 0.5s: 3 -> 2.5 at 20, 2 at 30, 1.5
        // at 40, down to 0.5 at 60, where it stays.
        if(score >= 20)
        {
            if (score % 10 == 0)
            {
                if (!stopUpdate && spawnTim > 0.5f)
                {
                    spawnTim -= 0.5f;
                    stopUpdate = true;
                }

            }
            else
            {
                stopUpdate = false;
            }
        }

        // tim resets to 0 instead of subtracting spawnTim, so any overshoot from the last frame is
        // dropped.
        if (tim >= spawnTim)
        {
            // With int bounds Random.Range excludes the maximum, so range 1 gives only type 1,
            // range 2 gives types 1 or 2, and range 3 gives types 1 to 3.
            int shipType = Random.Range(1, range + 1);
            if(shipType == 1)
            {
                GameObject enemy = Instantiate(Ship1, new Vector3(Random.Range(-3f, 3f),-6,0), Quaternion.identity);
                enemy.GetComponent<EnemyMoveHP>().speed = 1.0f;
                enemy.GetComponent<EnemyMoveHP>().HP = 10.0f;
            }

            if(shipType == 2)
            {
                GameObject enemy = Instantiate(Ship2, new Vector3(Random.Range(-3f, 3f), -6, 0), Quaternion.identity);
                enemy.GetComponent<EnemyMoveHP>().speed = 0.6f;
                enemy.GetComponent<EnemyMoveHP>().HP = 60.0f;
            }

            if(shipType == 3)
            {
                GameObject enemy = Instantiate(Ship3, new Vector3(Random.Range(-3f, 3f), -6, 0), Quaternion.identity);
                enemy.GetComponent<EnemyMoveHP>().speed = 3.0f;
                enemy.GetComponent<EnemyMoveHP>().HP = 10.0f;
            }

            tim = 0;
        }
    }
}
