using UnityEngine;

public class BulletBehavior : MonoBehaviour
{
    public Rigidbody2D rb;
    public Vector3 direction;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        speed = 3.5f;
        direction = new Vector3(1f, 1.0f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is reassigned every frame, so collisions or outside forces never change the
        // path for longer than one frame.
        rb.velocity = direction * speed;
    }
}
