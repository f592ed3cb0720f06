/*
 * Game starter named "Sprite & Sprite Sheet example"; each CreateGame call builds a new Test5
 * sprite demo state.
 */
namespace GauntletFramework.Games.TestGame5
{
    public class Test5GameStarter : GameStarter
    {

        public Test5GameStarter()
            : base()
        {
        }

        public override string Name
        {
            get
            {
                return "Sprite & Sprite Sheet example";
            }
        }

        public override GauntletFramework.StateManagment.State CreateGame()
        {
            return new Test5();
        }
    }
}
