/*
 * On each 2D collision, logs both names and deals one damage to this object's PlayerHealth.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision){
        Debug.Log("Entered collision with " + collision.gameObject.name);
        Debug.Log("I am " + gameObject.name);
        gameObject.GetComponent<PlayerHealth>().TakeDamage(1);
    }
    
}
