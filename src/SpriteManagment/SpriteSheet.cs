/*
 * Cuts one texture into an equal grid of frames, numbered left to right, then row by row from the
 * top left. It hands out each frame's source rectangle.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
#endregion

namespace GauntletFramework.SpriteManagment
{
    public class SpriteSheet
    {
        public Texture2D Sprites;

        public int HorizontalCount;
        public int VerticalCount;

        public Vector2 HalfFrame;


        public SpriteSheet(Texture2D Sprites,int HorizontalCount,int VerticalCount)
        {

            this.Sprites = Sprites;
            this.HorizontalCount = HorizontalCount;
            this.VerticalCount = VerticalCount;

            // Integer division happens before halving, so a 130x128 texture at 4x4 gives frames 32
            // px wide and HalfFrame (16,16).
            HalfFrame = new Vector2(Sprites.Width / HorizontalCount / 2f, Sprites.Height / VerticalCount / 2f);

        }
        public Rectangle GetRectangle(int FrameIndex)
        {
            // Any index outside 0 to HorizontalCount*VerticalCount-1 falls back to the whole
            // texture.
            if (FrameIndex < 0 || FrameIndex>=HorizontalCount*VerticalCount)
            {
                return new Rectangle(0, 0, Sprites.Width, Sprites.Height);
            }

            // Example on a 128x128 texture at 4x4: frame 6 is column 6 % 4 = 2 and row 6 / 4 = 1,
            // giving (64,32,32,32).
            return new Rectangle((Sprites.Width/ HorizontalCount) * (FrameIndex % HorizontalCount),
                (Sprites.Height / VerticalCount) * (FrameIndex / HorizontalCount),
                Sprites.Width / HorizontalCount,
                Sprites.Height / VerticalCount);
        }
    }
}
