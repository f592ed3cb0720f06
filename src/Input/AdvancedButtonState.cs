/*
 * Four button phases, numbered explicitly from 1 (Up) to 4 (Released).
 */
namespace GauntletFramework.Input
{
    public enum AdvancedButtonState
    {
        Up=1,
        Pressed=2,
        Down=3,
        Released=4
    }
}
