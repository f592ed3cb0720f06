/*
 * Checks two library parts that need no running game. Rand's bounds are inclusive, and
 * ChangeNumber moves off the current value. In all four Collision2d tests, shapes that only meet
 * at an edge do not collide.
 */
using System.Linq;
using GauntletFramework.Collison;
using Microsoft.Xna.Framework;
using Xunit;

namespace GauntletFramework.Tests
{
    /// <summary>
    /// Rand and Collision2d need no game.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void RandBoundsAreInclusiveAndChangeNumberMovesOffTheCurrentValue()
        {
            // Two hundred draws of Next(1, 2) must give both 1 and 2, and Next(1) must give 0 and
            // 1.
            Assert.Equal(new[] { 1, 2 }, Enumerable.Range(0, 200).Select(_ => Rand.Next(1, 2)).Distinct().OrderBy(n => n));
            Assert.Equal(new[] { 0, 1 }, Enumerable.Range(0, 200).Select(_ => Rand.Next(1)).Distinct().OrderBy(n => n));

            int Number = 7;
            // With both bounds 3 the only value left is 3. From 3 with the range 3 to 4, the
            // number must move to 4.
            Rand.ChangeNumber(ref Number, 3, 3);
            Assert.Equal(3, Number);
            Rand.ChangeNumber(ref Number, 3, 4);
            Assert.Equal(4, Number);
        }

        [Fact]
        public void ShapesThatOnlyTouchDoNotCollide()
        {
            Vector2 A = Vector2.Zero, Touching = new Vector2(32, 0), Inside = new Vector2(31.9f, 0);
            // Two circles of radius 16 whose centres are 32 apart only touch, while 31.9 apart
            // they overlap.
            Assert.False(Collision2d.CollideCircle(A, 16, Touching, 16));
            Assert.True(Collision2d.CollideCircle(A, 16, Inside, 16));
            Assert.False(Collision2d.CollideQuick(A, 16, Touching, 16));
            Assert.True(Collision2d.CollideQuick(A, 16, Inside, 16));
            // For squares of half-size 16, an offset of (31, 32) meets on an edge, while (31, 31)
            // overlaps both ways.
            Assert.False(Collision2d.CollideSquare(A, 16, new Vector2(31, 32), 16));
            Assert.True(Collision2d.CollideSquare(A, 16, new Vector2(31, 31), 16));
            // Rectangles sharing the edge x = 10 do not collide, while an offset of (9, 9)
            // overlaps by one pixel.
            Assert.False(Collision2d.CollideRectangle(new Rectangle(0, 0, 10, 10), new Rectangle(10, 0, 10, 10)));
            Assert.True(Collision2d.CollideRectangle(new Rectangle(0, 0, 10, 10), new Rectangle(9, 9, 10, 10)));
        }
    }
}
