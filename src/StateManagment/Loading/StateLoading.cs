/*
 * Base for states that load on a background thread. The constructor wraps LoadingFunction in a
 * thread, LoadContent starts it, and Draw shows Progress / Total while the worker changes
 * Progress. Subclasses set Total in their constructor and raise Progress inside LoadingFunction.
 */
using System;
using System.Threading;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace GauntletFramework.StateManagment.Loading
{
    public abstract class StateLoading : State
    {
        /// <summary>
        /// Static, so the font loads once and every loading state shares it.
        /// </summary>
        protected static SpriteFont LoadFont;
        protected Thread LoadingThread;
        public int Progress;
        public int Total;


        public StateLoading()
        {
            if (LoadFont == null)
            {
                LoadFont = Game.Content.Load<SpriteFont>("GauntletBase\\MenuFont");
            }
            Progress = 0;

            // Created here but not started; starting in LoadContent lets the derived constructor
            // finish first.
            LoadingThread = new Thread(LoadingFunction);
        }

        /// <summary>
        /// Starts the thread once the derived constructor has set Total; StateStack calls this
        /// when the state is pushed.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();
            LoadingThread.Start();
        }

        protected abstract void LoadingFunction();

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            SpriteBatch SB = StaticGame.SpriteBatch;
            string Loading = Progress + " / " + Total;
            // Subtracting the full text size puts the text's bottom-right corner at ScreenCenter.
            // An 80x20 string with the centre at (400,240) starts at (320,220).
            SB.DrawString(LoadFont, Loading, StaticGame.ScreenCenter - LoadFont.MeasureString(Loading), Color.White);
        }
    }
}
