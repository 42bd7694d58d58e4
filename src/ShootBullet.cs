/*
 * On a Fire1 press, spawns a bullet two units right of this object, moving right at 20 units per
 * second.
 */
using UnityEngine;

public class ShootBullet : MonoBehaviour
{
    public GameObject Bullet;
    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Fire1")){
            GameObject thebullet = Instantiate(Bullet, transform.position + new Vector3(2,0f,0), transform.rotation);
            thebullet.GetComponent<Rigidbody2D>().velocity = new Vector3(20f, 0f, 0);
        }
    }
}
