/*
 * Three orientation values, Horizontal, Vertical and Both, numbered 0 to 2.
 */
namespace GauntletFramework.StateManagment
{
    public enum GameOrientation
    {
        Horizontal,
        Vertical,
        Both
    }
}
