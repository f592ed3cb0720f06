/*
 * Test state that moves a square with the arrow keys, recolours it with Action1 and Action2,
 * cycles the phone control layout with Action3 and pushes a pause state on the pause button. Input
 * is read after the base State update has run.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GauntletFramework.StateManagment;
using GauntletFramework.StateManagment.Loading;
using GauntletFramework.Input;
#endregion

namespace GauntletFramework.Games.TestGame2
{
    public class Test2 : State
    {
        /// <summary>
        /// Centre of the square in screen pixels; Draw offsets it by 10 to get the top-left corner.
        /// </summary>
        Vector2 Pos = new Vector2(100,100);
        Color shade = Color.DeepPink;
        
        public Test2()
        {
        }

        /// <summary>
        /// Default control layout for this state; Action3 can change the live layout afterwards.
        /// </summary>
        public override PhoneInputState DefaultPhoneInputState
        {
            get
            {
                return PhoneInputState.PhoneControlBottom;
            }
        }

        /// <summary>
        /// TransitionState uses this to switch the back buffer to 480 by 800 halfway through a
        /// transition into this state.
        /// </summary>
        public override GameOrientation GameOrientation
        {
            get
            {
                return GameOrientation.Vertical;
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            var input = StaticGame.BasicInput;

            if(input.ArrowUp == AdvancedButtonState.Down)
            {
                // Speed is 100 pixels per second scaled by frame time, about 1.67 pixels per frame
                // at 60 frames per second; opposite arrows held together cancel out.
                Pos.Y -= 100f * (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            if (input.ArrowDown == AdvancedButtonState.Down)
            {
                Pos.Y += 100f * (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            if (input.ArrowLeft == AdvancedButtonState.Down)
            {
                Pos.X -= 100f * (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            if (input.ArrowRight == AdvancedButtonState.Down)
            {
                Pos.X += 100f * (float)gameTime.ElapsedGameTime.TotalSeconds;
            }

            if (input.Action1 == AdvancedButtonState.Released)
            {
                shade = Color.Aqua;
            }
            if (input.Action2 == AdvancedButtonState.Released)
            {
                shade = Color.GreenYellow;
            }
            if (input.Action3 == AdvancedButtonState.Released)
            {
                // Cycles through the input layouts and wraps to PhoneControlNone after
                // PhoneControlPauseBottom.
                if (input.PhoneInputState >= PhoneInputState.PhoneControlPauseBottom)
                {
                    input.PhoneInputState = PhoneInputState.PhoneControlNone;
                }
                else
                {
                    input.PhoneInputState++;
                }
            }

            if (input.ActionPause == AdvancedButtonState.Released)
            {
                // This state is passed to the pause state, which is pushed on the stack.
                StaticGame.StateStack.PushState(new StatePause(this));
            }
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            var G = StaticGame.SpriteBatch;

            // MonoColor is drawn into a 20 by 20 rectangle tinted by shade; Pos (100,100) gives
            // the rectangle from (90,90) to (110,110).
            G.Draw(StaticGame.Game.MonoColor, new Rectangle((int)Pos.X - 10, (int)Pos.Y - 10, 20, 20), shade);
        }
    }
}
