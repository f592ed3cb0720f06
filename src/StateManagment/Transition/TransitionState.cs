/*
 * Transition between two states: AssignStates sets the outgoing and incoming states, the first
 * Draw renders a still snapshot of each into a render target, and Update advances Progress from 0
 * over Time seconds. Past halfway it changes the back buffer and supported orientations when the
 * two states differ in orientation, and once Progress passes 1 it finishes and disposes the
 * snapshots. Subclasses such as SlideTransitionState draw the snapshots according to Progress.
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
    public class TransitionState : State
    {
        protected State Start;
        protected State End;
        /// <summary>
        /// Fraction done, from 0 upward; finishing happens once it passes 1.
        /// </summary>
        protected float Progress;
        /// <summary>
        /// Duration in seconds.
        /// </summary>
        protected float Time;

        private bool TargetsInitialised;

        /// <summary>
        /// Still images of Start and End, created in Draw and disposed when the transition
        /// finishes.
        /// </summary>
        protected RenderTarget2D StartRenderTexture2D;
        protected RenderTarget2D EndRenderTexture2D;

        /// <summary>
        /// True until AssignStates compares orientations.
        /// </summary>
        private bool needTrans = true;

        public TransitionState(float Time)
            : base()
        {
            this.Time = Time;
        }

        public override bool StartTransition { get { return false; } }
        public override bool EndTransition { get { return false; } }

        public void AssignStates(State Start, State End)
        {
            // Only the first pair is kept; later calls still recompute needTrans from the
            // arguments passed.
            if (this.Start == null && this.End == null)
            {
                this.Start = Start;
                this.End = End;
            }

            if (End.GameOrientation != Start.GameOrientation)
            {
                needTrans = true;
            }
            else
            {
                needTrans = false;
            }
        }

        public override void Update(GameTime gameTime)
        {
            // From halfway on, while needTrans is set, the incoming state's orientation is applied
            // to the graphics device manager each update.
            if (Progress >= 0.5f && needTrans)
            {
                switch (End.GameOrientation)
                {
                    case GameOrientation.Horizontal:
                        var gdmH = StaticGame.Game.graphics;
                        // Landscape sets the buffer to 800 by 480 with both landscape rotations
                        // allowed.
                        gdmH.PreferredBackBufferWidth = 800;
                        gdmH.PreferredBackBufferHeight = 480;
                        gdmH.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
                        gdmH.ApplyChanges();
                        break;

                    case GameOrientation.Vertical:
                        var gdmV = StaticGame.Game.graphics;
                        // Portrait uses 480 by 800, the landscape size turned.
                        gdmV.PreferredBackBufferWidth = 480;
                        gdmV.PreferredBackBufferHeight = 800;
                        gdmV.SupportedOrientations = DisplayOrientation.Portrait;
                        gdmV.ApplyChanges();
                        break;

                    case GameOrientation.Both:
                        var gdm = StaticGame.Game.graphics;
                        // Both leaves the buffer size as it is and allows every orientation.
                        gdm.SupportedOrientations = DisplayOrientation.Portrait | DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
                        gdm.ApplyChanges();
                        break;
                    default:
                        break;
                }
            }

            // Progress goes up by the frame time over Time, e.g. 0.25 per frame when Time is 4
            // frames long; Time of 0 gives infinity and finishes at once. A finished transition
            // is popped before it is drawn again, so its snapshots are released here.
            Progress = Progress + ((float)gameTime.ElapsedGameTime.TotalSeconds / Time);
            if (Progress > 1f)
            {
                this.Finished = true;
                StartRenderTexture2D?.Dispose();
                EndRenderTexture2D?.Dispose();
            }

            // Children and the Back button are handled after Progress is advanced.
            base.Update(gameTime);
        }

        //called fourth to draw itself
        //called fifth to have its children drawn
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            // Snapshots are taken once, on the first Draw after both states are assigned.
            if (!TargetsInitialised && Start != null && End != null)
            {
                var SpriteBatch = StaticGame.Game.SpriteBatch;

                StartRenderTexture2D = new RenderTarget2D(StaticGame.GraphicsDevice, StaticGame.ScreenSize.Width, StaticGame.ScreenSize.Height);
                RenderTargetManager.SetRenderTarget(StartRenderTexture2D);

                // A new SpriteBatch is needed because the caller's batch may still be open; each
                // is disposed after its snapshot and the old batch is put back afterwards.
                StaticGame.Game.SpriteBatch = new SpriteBatch(StaticGame.GraphicsDevice);
                StaticGame.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                // Draws Start into the target with a zero-time GameTime.
                Start.Draw(new GameTime());
                StaticGame.SpriteBatch.End();
                StaticGame.SpriteBatch.Dispose();

                RenderTargetManager.UnSetRenderTarget();

                EndRenderTexture2D = new RenderTarget2D(StaticGame.GraphicsDevice, StaticGame.ScreenSize.Width, StaticGame.ScreenSize.Height);
                RenderTargetManager.SetRenderTarget(EndRenderTexture2D);

                StaticGame.Game.SpriteBatch = new SpriteBatch(StaticGame.GraphicsDevice);
                StaticGame.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                End.Draw(new GameTime());
                StaticGame.SpriteBatch.End();
                StaticGame.SpriteBatch.Dispose();

                RenderTargetManager.UnSetRenderTarget();

                // Puts back the batch that was current on entry.
                StaticGame.Game.SpriteBatch = SpriteBatch;

                TargetsInitialised = true;
            }
        }
    }
}
