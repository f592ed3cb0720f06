/*
 * Global access to the single running GNTMainGame. Every property reads through Game on each call,
 * so nothing is cached. Game must be assigned, as GNTMainGame.Initialize does, before any property
 * is used. The screen properties work from the viewport's title-safe area rather than the full
 * viewport.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using GauntletFramework.Input;
using GauntletFramework.StateManagment;

namespace GauntletFramework
{
    public static class StaticGame
    {
        public static GNTMainGame Game;

        public static GraphicsDevice GraphicsDevice
        {
            get
            {
                return Game.GraphicsDevice;
            }
        }

        public static ContentManager Content
        {
            get
            {
                return Game.Content;
            }
        }

        public static StateStack StateStack
        {
            get
            {
                return Game.StateStack;
            }
        }

        public static BasicInput BasicInput
        {
            get
            {
                return Game.BasicInput;
            }
        }

        public static SpriteBatch SpriteBatch
        {
            get
            {
                return Game.SpriteBatch;
            }
        }

        public static Rectangle ScreenSize
        {
            get
            {
                // Title-safe area, so its X and Y may be non-zero. Code such as Test6 that uses
                // only Width and Height ignores that offset.
                return Game.GraphicsDevice.Viewport.TitleSafeArea;
            }
        }

        public static Vector2 ScreenCenter
        {
            get
            {
                Viewport Port = Game.GraphicsDevice.Viewport;
                // Halves with integer division before adding the offset. An 800x480 area at (0,0)
                // gives (400,240), and a width of 801 also gives 400.
                return new Vector2(Port.TitleSafeArea.Width / 2 + Port.TitleSafeArea.X, Port.TitleSafeArea.Height / 2 + Port.TitleSafeArea.Y);
            }
        }

        public static Texture2D MonoColor
        {
            get
            {
                return Game.MonoColor;
            }
        }
    }
}
