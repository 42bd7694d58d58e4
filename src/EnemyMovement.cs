/*
 * Moves an object toward its assigned target at a fixed step each frame, and does nothing while no
 * target is set.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    public GameObject targetPlayer;
    private Vector3 currentPosition;
    private Vector3 playerPosition;
    private Vector3 directionToPlayer;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (targetPlayer == null)
        {
            return;
        }
        playerPosition = targetPlayer.transform.position;
        currentPosition = transform.position;

        directionToPlayer = playerPosition - currentPosition;

        // Normalizing fixes the step at 0.05 units per frame, whatever the distance to the target.
        transform.position += Vector3.Normalize(directionToPlayer) * 0.05f;

        // This uses the position read before this frame's step: once above y 12, y is set to 13.
        if (currentPosition.y > 12)
        {
            transform.position = new Vector3(transform.position.x, 13, transform.position.z);
        }
    } 
}
