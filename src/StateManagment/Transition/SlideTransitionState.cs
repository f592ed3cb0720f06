/*
 * Transition that slides the outgoing snapshot left while the incoming one follows from the right,
 * switching the reported orientation at the halfway point.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GauntletFramework.StateManagment;
using GauntletFramework.StateManagment.Loading;

#endregion

namespace GauntletFramework.StateManagment.Transition
{
    public class SlideTransitionState : TransitionState
    {
        public SlideTransitionState(float Time)
            : base(Time)
        { }

        public override GameOrientation GameOrientation
        {
            get
            {
                // Matches the halfway point where TransitionState applies the new back-buffer
                // settings.
                if (Progress < 0.5f)
                {
                    return Start.GameOrientation;
                }

                return End.GameOrientation;
            }
        }

        //called fourth to draw itself
        //called fifth to have its children drawn
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            var spriteBatch = ((GNTMainGame)this.Game).SpriteBatch;

            var GettingSmaller = StaticGame.ScreenSize;
            var GettingBigger = StaticGame.ScreenSize;

            // With width 480 and Progress 0.25 the old screen sits at x -120 and the new one at
            // 360; at Progress 1 the new screen reaches 0.
            GettingSmaller.X = (int)(GettingSmaller.Width * Progress * -1);
            GettingBigger.X = GettingSmaller.X + GettingSmaller.Width;

            // Snapshots come from base.Draw, which renders them on the first frame.
            spriteBatch.Draw(StartRenderTexture2D, GettingSmaller, Color.White);
            spriteBatch.Draw(EndRenderTexture2D, GettingBigger, Color.White);
        }
    }
}
