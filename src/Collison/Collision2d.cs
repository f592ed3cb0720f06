/*
 * Static overlap tests for 2D shapes: rectangles through XNA's Intersects, and circles or
 * axis-aligned squares given by a centre and a radius or half-size. The vector tests use strict
 * less-than, so shapes that only touch do not collide.
 */
using System;

using Microsoft.Xna.Framework;

namespace GauntletFramework.Collison
{
    public static class Collision2d
    {
        public static bool CollideRectangle(Rectangle A, Rectangle B)
        {
            return A.Intersects(B);
        }
        public static bool CollideCircle(Vector2 A, float radiusA, Vector2 B, float radiusB)
        {
            return ((A - B).Length() < (radiusA + radiusB));
        }
        public static bool CollideSquare(Vector2 A, float radiusA, Vector2 B, float radiusB)
        {
            return ((Math.Abs((A - B).X) < (radiusA + radiusB)) && (Math.Abs((A - B).Y) < (radiusA + radiusB)));
        }
        /// <summary>
        /// This gives the same result as CollideCircle but compares squared values, so it needs no
        /// square root.
        /// </summary>
        public static bool CollideQuick(Vector2 A, float radiusA, Vector2 B, float radiusB)
        {
            return ((A - B).LengthSquared() < (radiusA + radiusB) * (radiusA + radiusB));
        }
    }
}
