/*
 * Menu entry shown as Test3 in turquoise; selecting it pushes a plain State with no children,
 * which Back ends.
 */
using GauntletFramework.StateManagment;
using Microsoft.Xna.Framework;
namespace GauntletFramework.Games.TestGame3
{
    public class Test3GameStarter : GameStarter
    {

        public Test3GameStarter() : base()
        {
        }

        public override string Name =>  "Test3"; 
        public override Color NameColor => Color.Turquoise;

        public override State CreateGame()
        {
            return new State();
        }
    }
}
