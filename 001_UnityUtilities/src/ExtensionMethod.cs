/*
 * Extension helpers that turn a centre point into a Rect and compare floats by combining the
 * relational operators with float.Equals.
 */
using System;
using UnityEngine;

public static class ExtensionMethod
{
    /// <summary>
    /// Convert Vector to Rect
    /// </summary>
    /// <param name="center"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    public static Rect ToRect(this Vector3 center, float width, float height)
    {
        // The Rect's position is its minimum corner, so centre (10, 10) with width 4 and height 2
        // gives x 8, y 9.
        return new Rect(center.x - width / 2, center.y - height / 2, width, height);
    }

    #region Fix floating point arithmetic
    public static bool GreaterThan(this float self, float other)
    {
        return self > other && !self.Equals(other);
    }

    public static bool GreaterThanOrEquals(this float self, float other)
    {
        // float.Equals treats NaN as equal to NaN, so GreaterThanOrEquals(NaN, NaN) is true where
        // >= would be false; LessThanOrEquals behaves the same way.
        return self > other || self.Equals(other);
    }

    public static bool LessThan(this float self, float other)
    {
        return self < other && !self.Equals(other);
    }

    public static bool LessThanOrEquals(this float self, float other)
    {
        return self < other || self.Equals(other);
    }
    #endregion
}
