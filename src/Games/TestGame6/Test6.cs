/*
 * Extends the Test5 player demo with 100 animated jelly sprites scattered at random. Each update
 * it tints jellies that touch the player and pushes jellies away from one chosen jelly. The chosen
 * index moves by one per update, so every jelly takes a turn. Jellies and the player wrap around
 * the screen edges. The font and texture are static, so they load once and are shared by later
 * instances.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GauntletFramework.SpriteManagment;
using GauntletFramework.Collison;

namespace GauntletFramework.Games.TestGame6
{
    public class Test6 : TestGame5.Test5
    {
        static SpriteFont Font;
        protected SpriteSheet JellySheet;

        protected BasicSprite[] Jelly;
        protected int JellyCollision;
        protected int Collisions;
        const int JellyCount = 100;

        static Texture2D JellyTexture;

        public Test6()
        {
            if (Font == null)
            {
                Font = StaticGame.Content.Load<SpriteFont>("GauntletBase\\MenuFont");
            }

            if (JellyTexture == null)
            {
                JellyTexture = StaticGame.Content.Load<Texture2D>("Games\\Test6\\Jelly");
            }
           
            // 2x2 grid gives four frames, 0 to 3, all used by the looping animation below.
            JellySheet = new SpriteSheet(JellyTexture,2,2);

            SpriteSheetAnimation JellyAnimation = new SpriteSheetAnimation(0, 3, .15f, true, JellySheet);

            Jelly = new BasicSprite[JellyCount];

            for (int i = 0; i < JellyCount; i++)
            {
                Jelly[i] = new BasicSprite();
                // Each jelly gets its own copy so it keeps its own frame and timer, while all of
                // them share JellySheet.
                Jelly[i].AnimationList.Add("Jelly", new SpriteSheetAnimation(JellyAnimation));
                Jelly[i].SetAnimation("Jelly");
                // Random starting frames keep the jellies from animating in step.
                Jelly[i].Current.SetRandomFrame();
                Jelly[i].position = new Vector2(Rand.Next(0,StaticGame.ScreenSize.Width), Rand.Next(0,StaticGame.ScreenSize.Height));
                ChildList.Add(Jelly[i]);
            }

        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Reset each update, so the count shown by Draw covers this update only.
            Collisions = 0;

            for (int i = 0; i < JellyCount; i++)
            {
                // Reset to white first, so only jellies touching the player this update stay
                // dimmed.
                Jelly[i].Color = Color.White;

                if (Collision2d.CollideCircle(Player.position, 16, Jelly[i].position, 16))
                {
                    Jelly[i].Color = new Color(.4f, .4f, .4f, .4f);
                    Collisions++;
                }

                // Only Jelly[JellyCollision] is tested against the others in this update. The
                // pushed jelly's velocity is the unit direction away from it times 4. Example:
                // chosen at (100,100) and jelly i at (110,100) give Delta (10,0), then (1,0), then
                // velocity (4,0).
                if (i != JellyCollision && Collision2d.CollideCircle(Jelly[i].position, 16, Jelly[JellyCollision].position, 16))
                {
                    Vector2 Delta = Jelly[i].position - Jelly[JellyCollision].position;
                    // Two sprites at exactly the same position give a zero vector, which is left
                    // as it is, since normalizing it yields NaN.
                    if (Delta != Vector2.Zero)
                        Delta.Normalize();
                    Jelly[i].velocity = Delta * 4;
                    Collisions++;
                }
                // Past 30 px beyond an edge, the sprite reappears 20 px beyond the opposite edge.
                // The 10 px gap stops it from wrapping straight back on the next update.
                if (Jelly[i].position.X < -30)
                {
                    Jelly[i].position.X = StaticGame.ScreenSize.Width + 20;
                }
                if (Jelly[i].position.X > StaticGame.ScreenSize.Width + 30)
                {
                    Jelly[i].position.X =-20;
                }
                if (Jelly[i].position.Y < -30)
                {
                    Jelly[i].position.Y = StaticGame.ScreenSize.Height + 20;
                }
                if (Jelly[i].position.Y > StaticGame.ScreenSize.Height + 30)
                {
                    Jelly[i].position.Y = -20;
                }
            }

            // Advances the chosen jelly and wraps from 99 back to 0.
            JellyCollision++;
            if (JellyCollision >= JellyCount)
            {
                JellyCollision = 0;
            }


            if (Player.position.X < -30)
            {
                Player.position.X = StaticGame.ScreenSize.Width + 20;
            }
            if (Player.position.X > StaticGame.ScreenSize.Width + 30)
            {
                Player.position.X = -20;
            }
            if (Player.position.Y < -30)
            {
                Player.position.Y = StaticGame.ScreenSize.Height + 20;
            }
            if (Player.position.Y > StaticGame.ScreenSize.Height + 30)
            {
                Player.position.Y = -20;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            SpriteBatch SB = StaticGame.SpriteBatch;

            // JellyCount * 2, 200 here, is a fixed figure for the two tests the loop makes per
            // jelly. Detected comes from this update's count.
            SB.DrawString(Font, "Collisions Tested: " + JellyCount * 2 + " Detected: " + Collisions, Vector2.Zero, Color.Wheat);
        }
    }
}
