/*
 * Builds tiny textures for background gradients: two-pixel vertical and horizontal ones, and a 3
 * by 3 one with the centre colour in the middle fading to the outer colour at the corners.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace GauntletFramework.Texture
{
    public static class Gradiant
    {
        public static Texture2D VerticalGradiant(GraphicsDevice GraphicsDevice, Color Top, Color Bottom)
        {
            // One column, two rows, top then bottom; any blend in between comes from sampling when
            // the texture is stretched.
            var Gradient = new Texture2D(GraphicsDevice, 1, 2);

            uint[] colorList = { Top.PackedValue, Bottom.PackedValue };
            Gradient.SetData(colorList);

            return Gradient;
        }

        public static Texture2D HorizontalGradiant(GraphicsDevice GraphicsDevice, Color Left, Color Right)
        {
            var Gradient = new Texture2D(GraphicsDevice, 2, 1);

            uint[] colorList = { Left.PackedValue, Right.PackedValue };
            Gradient.SetData(colorList);

            return Gradient;
        }

        public static Texture2D OutwardGradiant(GraphicsDevice GraphicsDevice, Color Center, Color Outer)
        {
            var Gradient = new Texture2D(GraphicsDevice, 3, 3);
            
            // Each channel mixes the two colours with weights summing to 1, truncated to a byte;
            // outer 0 and centre 148 give 43.
            var TwoThirds = new Color((byte)((Outer.R * 0.70710677f) + (Center.R * 0.29289323f)),
                                      (byte)((Outer.G * 0.70710677f) + (Center.G * 0.29289323f)), 
                                      (byte)((Outer.B * 0.70710677f) + (Center.B * 0.29289323f)), 
                                      (byte)((Outer.A * 0.70710677f) + (Center.A * 0.29289323f)));

            // Row-major: outer corners, mixed edges, centre colour in the middle.
            uint[] colorList = { Outer.PackedValue, TwoThirds.PackedValue, Outer.PackedValue,
                                 TwoThirds.PackedValue, Center.PackedValue, TwoThirds.PackedValue,
                                 Outer.PackedValue, TwoThirds.PackedValue, Outer.PackedValue };

            Gradient.SetData(colorList);

            return Gradient;
        }

    }
}
