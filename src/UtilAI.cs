/*
 * Vector helpers for the fish and scene geometry.
 */
using UnityEngine;

public class UtilAI
{
    /// <summary>
    /// The vector scaled to length 1, with its direction kept.
    /// </summary>
    public static Vector2 Normalize(Vector2 v)
    {
        float fLength = v.magnitude;

        return new Vector2(v.x / fLength, v.y / fLength);
    }
}
