/*
 * Game starter for the first test game; CreateGame returns a fresh Test1Load loading state.
 */
using GauntletFramework.StateManagment;

namespace GauntletFramework.Games.TestGame1
{
    public class Test1GameStarter : GameStarter
    {


        public Test1GameStarter()
            : base()
        {
        }


        public override State CreateGame()
        {
            return new Test1Load();
        }
    }
}
