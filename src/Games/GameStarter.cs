/*
 * Base for games listed in the new-game menu: subclasses give a label, colour and font, and
 * CreateGame builds the State pushed on selection.
 */
namespace GauntletFramework.Games
{
    using GauntletFramework.StateManagment;
    using GauntletFramework.StateManagment.Menu;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public abstract class GameStarter
    {
        public GameStarter()
        {

        }

        public virtual string Name =>"[" + GetType().BaseType.Name + "." + GetType().Name + "]";
        
        public virtual Color NameColor => Color.White;

        public virtual SpriteFont NameFont => MenuState.MenuFont;

        public abstract State CreateGame();
    }
}
