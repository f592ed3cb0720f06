/*
 * A sprite demo state that loads a 4x4 sprite sheet and gives one player sprite five named
 * animations. Each update it sets the player's acceleration from the arrow keys and switches
 * between Stand and Walk by speed. The three action buttons trigger one-shot animations, and the
 * tint cycles over time. The player sits in ChildList; this class never updates or draws it
 * directly.
 */
using System;
using GauntletFramework.SpriteManagment;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GauntletFramework.Input;
using GauntletFramework.StateManagment;

namespace GauntletFramework.Games.TestGame5
{
    public class Test5 : State
    {
        protected SpriteSheet PlayerSheet;
        protected BasicSprite Player;

        public Test5()
        {
            Texture2D PlayerTexture = StaticGame.Content.Load<Texture2D> ("Games\\Test5\\Guy");
          
            // 4 columns by 4 rows gives 16 frames, indices 0 to 15, which the five animations
            // below split between them without overlap.
            PlayerSheet = new SpriteSheet(PlayerTexture, 4, 4);

            Player = new BasicSprite();

            // Stand and Walk loop. Glow (8 to 9), Blast (10 to 12) and Fade (13 to 15) play once
            // and then set Finished.
            Player.AnimationList.Add("Stand",new SpriteSheetAnimation(0,3,.2f,true,PlayerSheet));
            Player.AnimationList.Add("Walk",new SpriteSheetAnimation(4,7,.1f,true,PlayerSheet));
            Player.AnimationList.Add("Glow", new SpriteSheetAnimation(8, 9, .3f, false, PlayerSheet));
            Player.AnimationList.Add("Blast", new SpriteSheetAnimation(10, 12, .3f, false, PlayerSheet));
            Player.AnimationList.Add("Fade", new SpriteSheetAnimation(13, 15, .3f, false, PlayerSheet));

            Player.SetAnimation("Stand");

            Player.position = StaticGame.ScreenCenter;

            ChildList.Add(Player);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            BasicInput BI = StaticGame.BasicInput;

            // Opposite keys held together cancel, leaving acceleration at 0 on that axis; the X
            // axis below works the same way.
            if (BI.ArrowUp == AdvancedButtonState.Down && BI.ArrowDown != AdvancedButtonState.Down)
            {
                Player.acceleration.Y = -100f;
            }
             else if (BI.ArrowDown == AdvancedButtonState.Down && BI.ArrowUp != AdvancedButtonState.Down)
             {
                 Player.acceleration.Y = 100f;
             }
             else
             {
                 Player.acceleration.Y = 0f;
             }

            if (BI.ArrowLeft == AdvancedButtonState.Down && BI.ArrowRight != AdvancedButtonState.Down)
             {
                 Player.acceleration.X = -100f;
             }
             else if (BI.ArrowRight == AdvancedButtonState.Down && BI.ArrowLeft != AdvancedButtonState.Down)
             {
                 Player.acceleration.X = 100f;
             }
             else
             {
                 Player.acceleration.X = 0f;
             }

            // Returns to Stand once a one-shot animation has run past its last frame.
            if (Player.Current.Finished)
            {
                Player.SetAnimation("Stand");
            }


            // These two checks only swap Stand and Walk, so a playing Glow, Blast or Fade is never
            // cut short by movement. Speed 10 is the threshold either way.
            if (Player.velocity.Length() <= 10 && Player.GetAnimationName() == "Walk") {
                Player.SetAnimation("Stand");
            }

            if (Player.velocity.Length() > 10 && Player.GetAnimationName() == "Stand")
            {
                Player.SetAnimation("Walk");
            }

            // The actions fire on Released, the frame the button is let go, not while it is held.
            if (BI.Action1 == AdvancedButtonState.Released)
            {
                Player.acceleration = Vector2.Zero;
                Player.velocity = Vector2.Zero;
                Player.SetAnimation("Glow");
            }

            if (BI.Action2 == AdvancedButtonState.Released)
            {
                Player.acceleration = Vector2.Zero;
                // Blast keeps half the current speed, whereas Glow above stops the player dead.
                Player.velocity *= .5f;
                Player.SetAnimation("Blast");
            }

            if (BI.Action3 == AdvancedButtonState.Released)
            {
                Player.SetAnimation("Fade");
            }

            // Each channel is sin/2 + 1, so it never drops below 0.5. The three rates 5, 7 and 9
            // keep the channels out of step.
            Player.Color = new Color((float)Math.Sin(gameTime.TotalGameTime.TotalSeconds * 5) / 2f + 1f,
                (float)Math.Sin(gameTime.TotalGameTime.TotalSeconds * 7) / 2f + 1f,
                (float)Math.Sin(gameTime.TotalGameTime.TotalSeconds * 9) / 2f + 1f);
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
        }

    }
}
