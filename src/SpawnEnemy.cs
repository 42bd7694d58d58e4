/*
 * Spawns an enemy at the origin on a fixed schedule and alternates its target between the two
 * players.
 */
using UnityEngine;

public class SpawnEnemy : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public GameObject BeeEnemy;
    public float spawnDelay = 0.5f;
    private float nextSpawnTime = 0;
    private GameObject currentTarget;
    private GameObject bee;

    // Start is called before the first frame update
    void Start()
    {
        currentTarget = player1;
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time > nextSpawnTime)
        {
            // Advancing from the last due time keeps a steady cadence: with a 0.5 delay, spawns
            // are due after 0, 0.5 and 1.0 seconds, with at most one spawn per frame.
            nextSpawnTime += spawnDelay;
            bee = Instantiate(BeeEnemy, new Vector3(0, 0, 0), Quaternion.identity);
            bee.GetComponent<EnemyMovement>().targetPlayer = currentTarget;

            if (currentTarget == player1)
            {
                currentTarget = player2;
            }
            else
            {
                currentTarget = player1;
            }

        }
            
    }
}
