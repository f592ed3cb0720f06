/*
 * Plays frames StartFrame through EndFrame of a SpriteSheet, moving on one frame whenever
 * FrameTime of update time has passed. It draws the current frame through several SpriteBatch
 * overloads. The copy constructor gives each sprite its own playback position over a shared sheet.
 * A non-looping animation sets Finished after its last frame and then shows StartFrame again.
 * Nothing in this class clears Finished.
 */
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GauntletFramework.SpriteManagment
{
    public class SpriteSheetAnimation
    {
        private int StartFrame;
        private int EndFrame;
        private float FrameTime;
        private bool Loop;

        public SpriteSheet SpriteSheet;

        public bool Finished;

        private int CurrentFrame;
        /// <summary>
        /// Time left on the current frame, counted down by Update in the same units as FrameTime.
        /// </summary>
        private float CurrentFrameTime;

        public SpriteSheetAnimation(int StartFrame, int EndFrame, float FrameTime, bool Loop, SpriteSheet SpriteSheet)
        {
            this.StartFrame = StartFrame;
            this.EndFrame = EndFrame;
            this.FrameTime = FrameTime;
            this.Loop = Loop;
            this.SpriteSheet = SpriteSheet;

            CurrentFrame = StartFrame;
            CurrentFrameTime = FrameTime;
        }

        public SpriteSheetAnimation(SpriteSheetAnimation SSA)
        {
            StartFrame = SSA.StartFrame;
            EndFrame = SSA.EndFrame;
            FrameTime = SSA.FrameTime;
            Loop = SSA.Loop;
            SpriteSheet = SSA.SpriteSheet;

            // A copy starts from StartFrame with a full timer and Finished false, not from the
            // source's current playback position.
            CurrentFrame = SSA.StartFrame;
            CurrentFrameTime = SSA.FrameTime;
        }

        public void SetRandomFrame()
        {
            // Rand.Next includes its upper bound, so any frame up to EndFrame can be the start.
            CurrentFrame = Rand.Next(StartFrame, EndFrame);
        }


        /// <summary>
        /// Advances at most one frame per call. The timer resets to the full FrameTime, so any
        /// overshoot is dropped. Example: FrameTime .2 with Time .05 moves on every fourth call.
        /// </summary>
        public void Update(float Time)
        {
            CurrentFrameTime -= Time;

            if (CurrentFrameTime <= 0)
            {
                CurrentFrameTime = FrameTime;
                CurrentFrame++;
            }

            // Example: Glow runs 8 to 9 without looping. When frame 9's time runs out,
            // CurrentFrame becomes 10, which is past EndFrame, so it goes back to 8 and Finished
            // is set.
            if (CurrentFrame > EndFrame)
            {
                CurrentFrame = StartFrame;
                if (!Loop)
                {
                    Finished = true;
                }
            }


        }
        public void Draw(SpriteBatch SpriteBatch, Vector2 Position, Color Color)
        {
            // Draws the current frame at its unscaled size with its top-left at Position.
            // Debug.Fail only acts in debug builds; elsewhere a missing sheet simply draws
            // nothing.
            if (SpriteSheet != null)
            SpriteBatch.Draw(SpriteSheet.Sprites, Position, SpriteSheet.GetRectangle(CurrentFrame), Color);
            else
                Debug.Fail("No SpriteSheet");
        }

        /// <summary>
        /// Stretches the current frame to fill Destination.
        /// </summary>
        public void Draw(SpriteBatch SpriteBatch, Rectangle Destination, Color Color)
        {
            if (SpriteSheet != null)
            SpriteBatch.Draw(SpriteSheet.Sprites, Destination, SpriteSheet.GetRectangle(CurrentFrame), Color);
            else
                Debug.Fail("No SpriteSheet");
        }

        /// <summary>
        /// The remaining overloads pass rotation, origin, scale, effects and depth straight to
        /// SpriteBatch, with the current frame as the source rectangle.
        /// </summary>
        public void Draw(SpriteBatch SpriteBatch, Rectangle destination, Color color, float rotation, Vector2 origin, SpriteEffects effects, float layerDepth)
        {
            if (SpriteSheet != null)
                SpriteBatch.Draw(SpriteSheet.Sprites, destination, SpriteSheet.GetRectangle(CurrentFrame), color, rotation, origin, effects, layerDepth);
            else
                Debug.Fail("No SpriteSheet");
        }

        public void Draw(SpriteBatch SpriteBatch, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            if (SpriteSheet != null)
                SpriteBatch.Draw(SpriteSheet.Sprites, position,SpriteSheet.GetRectangle(CurrentFrame), color, rotation, origin, scale, effects, layerDepth);
            else
                Debug.Fail("No SpriteSheet");
        }

        public void Draw(SpriteBatch SpriteBatch, Vector2 position, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            if (SpriteSheet != null)
                SpriteBatch.Draw(SpriteSheet.Sprites, position, SpriteSheet.GetRectangle(CurrentFrame), color, rotation, origin, scale, effects, layerDepth);
            else
                Debug.Fail("No SpriteSheet");
        }


    }
}
