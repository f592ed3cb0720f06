/*
 * Seven PhoneControl values without explicit numbers, so they count from 0 (None) to 6
 * (PauseAuto).
 */
namespace GauntletFramework.Input
{
    public enum PhoneInputState
    {
        PhoneControlNone,
        PhoneControlTop,
        PhoneControlBottom,
        PhoneControlYesNo,
        PhoneControlPauseTop,
        PhoneControlPauseBottom,
        PhoneControlPauseAuto
    }

}
