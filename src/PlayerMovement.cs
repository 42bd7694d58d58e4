/*
 * Moves the player with four configurable keys and turns it to face its motion. A dash key jumps
 * it along its last heading, and the result is clamped to field bounds that are read once at
 * start.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    private static float moveSpeed = 0.2f;
    private static float dashDistance = 2;

    public KeyCode leftKey;
    public KeyCode rightKey;
    public KeyCode upKey;
    public KeyCode downKey;
    public KeyCode dashKey;
    public GameObject field;
    private PlayerField playerField;
    private Vector2 direction;

    // Start is called before the first frame update
    void Start()
    {
        playerField = new PlayerField(field);
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 motion = Vector2.zero;
        if (Input.GetKey(leftKey)) motion += Vector2.left;
        if (Input.GetKey(rightKey)) motion += Vector2.right;
        if (Input.GetKey(upKey)) motion += Vector2.up;
        if (Input.GetKey(downKey)) motion += Vector2.down;
        // Normalizing keeps diagonal speed equal to straight speed: right plus up becomes about
        // (0.71, 0.71).
        motion = motion.normalized;
        Vector2 position = transform.position;
        if (motion != Vector2.zero)
        {
            direction = motion;
            float angle = 0;
            float wallAngle = Vector2.SignedAngle(Vector2.right, motion);
            // For leftward headings the object flips 180 degrees around y and the z angle is
            // mirrored, so 135 degrees becomes a flip plus 45.
            if (wallAngle > 90 || wallAngle < -90)
            {
                angle = 180;
                wallAngle = 180 - wallAngle;
            }
            transform.rotation = Quaternion.Euler(0, angle, wallAngle);
            position += motion * moveSpeed;
        }
        if (Input.GetKeyDown(dashKey))
        {
            // direction keeps the last nonzero input, so dashing works while standing still;
            // before any input it is zero.
            position += direction * dashDistance;
        }
        // Clamping after the dash keeps dashes inside the field too.
        position = Vector2.Max(position, playerField.bottomLeft);
        position = Vector2.Min(position, playerField.topRight);
        transform.position = position;
    }
}
