/*
 * Fades the starting state's image to black over the first half of the transition, then from black
 * to the ending state's image over the second half. Orientation follows whichever side is being
 * shown.
 */
using Microsoft.Xna.Framework ;
using Microsoft.Xna.Framework.Graphics ;

namespace GauntletFramework.StateManagment.Transition
{
    public class FadeBlackTransitionState : TransitionState
    {
        public FadeBlackTransitionState ( float Time )
            : base ( Time ) { }

        public override GameOrientation GameOrientation
        {
            get
            {
                // Orientation switches at the same midpoint as the image, when the screen is fully
                // black.
                if ( Progress < 0.5f ) 
                    return Start.GameOrientation ;
                else 
                    return End.GameOrientation;

            }
        }

        public override void Draw ( GameTime gameTime )
        {
            base.Draw ( gameTime ) ;
            var SpriteBatch = ( Game as GNTMainGame ).SpriteBatch ;
            if ( Progress < 0.5f )
            {
                SpriteBatch.Draw ( StartRenderTexture2D , StaticGame.ScreenSize , Color.White ) ;
                // Alpha climbs from 0 to 1 across the first half, so Progress 0.25 gives 0.5. At
                // 0.5 the second branch gives (1 - 0.5) / 0.5 = 1, so the black carries over
                // without a jump.
                var FadeColor = new Color ( 0f , 0f , 0f , Progress/0.5f ) ;
                SpriteBatch.Draw ( StaticGame.Game.MonoColor , Game.GraphicsDevice.Viewport.Bounds , FadeColor ) ;
            }
            else
            {
                SpriteBatch.Draw ( EndRenderTexture2D , StaticGame.ScreenSize , Color.White ) ;
                var FadeColor = new Color ( 0f , 0f , 0f , (1f-Progress) /0.5f ) ;
                SpriteBatch.Draw ( StaticGame.Game.MonoColor , Game.GraphicsDevice.Viewport.Bounds , FadeColor ) ;
            }
        }
    }
}
