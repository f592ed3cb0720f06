/*
 * Two transition styles, Slide and FadeBlack, numbered 0 and 1.
 */
namespace GauntletFramework.StateManagment
{
    public enum TransitionType
    {
        Slide,
        FadeBlack
    }
}
