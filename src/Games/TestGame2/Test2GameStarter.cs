/*
 * Game starter listed under the name "Test2!!!"; each CreateGame call builds a new Test2 state.
 */
using GauntletFramework.StateManagment;

namespace GauntletFramework.Games.TestGame2
{
    public class Test2GameStarter : GameStarter
    {

        public Test2GameStarter()
            : base()
        {
        }

        public override string Name
        {
            get
            {
                return "Test2!!!";
            }
        }

        public override State CreateGame()
        {
            return new Test2();
        }
    }
}
