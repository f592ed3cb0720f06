/*
 * Game starter named "Sprite Collision Example"; each CreateGame call builds a new Test6 jelly
 * collision state.
 */
using GauntletFramework.StateManagment;

namespace GauntletFramework.Games.TestGame6
{
    public class Test6GameStarter : GameStarter
    {

        public Test6GameStarter()
            : base()
        {
        }

        public override string Name
        {
            get
            {
                return "Sprite Collision Example";
            }
        }

        public override State CreateGame()
        {
            return new Test6();
        }
    }
}
