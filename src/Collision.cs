/*
 * Destroys its own object on any 2D collision with a differently named object, logging both names.
 */
using UnityEngine;

public class Collision : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision){
        if(collision.gameObject.name != gameObject.name){
            Debug.Log("Entered collision with " + collision.gameObject.name);
            Debug.Log("I am " + gameObject.name);
            Destroy(gameObject);
        }
     
    }
}
