/*
 * Takes a field object's axis-aligned bounds once, from its position and world scale.
 */
using UnityEngine;

public class PlayerField
{
    public readonly Vector2 bottomLeft;
    public readonly Vector2 topRight;

    public PlayerField(GameObject field)
    {
        Vector2 position = field.transform.position;
        Vector2 scale = field.transform.lossyScale;

        // For example, a field at (0,0) scaled (10,6) spans (-5,-3) to (5,3).
        bottomLeft = position - scale / 2;
        topRight = position + scale / 2;
    }
}
