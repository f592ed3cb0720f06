/*
 * Sprite with position, velocity and acceleration integrated each frame, drawn centred on its
 * position with the current animation.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace GauntletFramework.SpriteManagment
{
    public class BasicSprite : Sprite
    {

        public Vector2 position;

        public Vector2 velocity;
        public Vector2 acceleration;

        public Color Color;

        public BasicSprite() : base()
        {

        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            // Velocity is updated before position, so movement uses the new velocity; acceleration
            // (0,10), velocity (0,0) and dt 0.1 give velocity (0,1) and a 0.1-pixel step.
            velocity += acceleration * (float)gameTime.ElapsedGameTime.TotalSeconds;
            position += velocity * (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public override void Draw(GameTime gameTime)
        {
            // Nothing is drawn until an animation is set; HalfFrame as origin centres the frame on
            // position.
            if (Current != null)
            {
                Current.Draw(StaticGame.SpriteBatch, position, Color, 0f, Current.SpriteSheet.HalfFrame, 1f, SpriteEffects.None, 0f);
            }
        }
    }
}
