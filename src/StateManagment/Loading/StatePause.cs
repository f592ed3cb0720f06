/*
 * Overlays a dimmed "PAUSED" screen on a parent state, fading in and out through FadeValue. While
 * it is active it switches the phone layout to a pause button and restores the saved layout
 * afterwards. Pause resumes play, and Back also marks the parent finished. When the fade-out drops
 * below zero the overlay pops itself off the state stack.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using GauntletFramework.Input;

namespace GauntletFramework.StateManagment.Loading
{
    public class StatePause : State
    {
        protected static SpriteFont PauseFont;
        PhoneInputState OldPIS;
        public State ParentState;

        bool FadeIn = true;
        bool FadeOut = false;
        float FadeValue = 0f;

        public StatePause(State ParentState) : base()
        {
            if (PauseFont == null)
                PauseFont = Game.Content.Load<SpriteFont>(@"GauntletBase\PauseFont");
            this.ParentState = ParentState;
            // Saves the parent's layout so PauseAuto can choose the top or bottom position from
            // it.
            OldPIS = StaticGame.BasicInput.PhoneInputState;
        }

        public override bool StartTransition { get { return false; } }
        public override bool EndTransition { get { return false; } }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            BasicInput BI = StaticGame.BasicInput;

            // The fade runs at 5 per second, so going from 0 to the 0.5 cap takes 0.1 seconds.
            if (FadeIn)
                FadeValue += (float)gameTime.ElapsedGameTime.TotalSeconds * 5;
            if (FadeOut)
                FadeValue -= (float)gameTime.ElapsedGameTime.TotalSeconds * 5;
            if (FadeValue < 0f)
            {
                FadeValue = 0f;
                StaticGame.StateStack.PopState(1);
            }
            if (FadeValue > 0.5f)
            {
                FadeValue = 0.5f;
                FadeIn = false;
                // The old layout is restored first, so PauseAuto resolves against it. Top layouts
                // give PauseTop, and all others give PauseBottom.
                BI.PhoneInputState = OldPIS;
                BI.PhoneInputState = PhoneInputState.PhoneControlPauseAuto;
            }

            // Release rather than press is used so the press that opened the pause does not close
            // it immediately. Resuming stops any fade-in, so the fade-out can reach zero.
            if (BI.ActionPause == AdvancedButtonState.Released)
            {
                FadeOut = true;
                FadeIn = false;
                BI.PhoneInputState = PhoneInputState.PhoneControlNone;
            }

            if (BI.ButtonBack == AdvancedButtonState.Released)
            {
                FadeOut = true;
                BI.PhoneInputState = PhoneInputState.PhoneControlNone;
                ParentState.Finished = true;
            }
        }
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            ParentState.Draw(gameTime);
            SpriteBatch SB = StaticGame.SpriteBatch;

            SB.Draw(StaticGame.Game.MonoColor, StaticGame.ScreenSize, new Color(0f, 0f, 0f, FadeValue));
            // The text uses double FadeValue, so it reaches full opacity at the 0.5 cap while the
            // backdrop stays half dark.
            SB.DrawString(PauseFont, "PAUSED", StaticGame.ScreenCenter - PauseFont.MeasureString("PAUSED") / 2, new Color(FadeValue * 2, FadeValue * 2, FadeValue * 2, FadeValue * 2));
        }
    }
}
