using UnityEngine;

public static class Bezier
{
    /// <summary>
    /// The point at t (0..1) on the quadratic Bezier curve from p0 to p2 pulled toward p1.
    /// </summary>
    public static Vector2 PointOnTriangleBezier(Vector2 p0, Vector2 p1, Vector2 p2, float t)
    {
        float u = 1 - t;
        return u * u * p0 + 2 * u * t * p1 + t * t * p2;
    }
}
