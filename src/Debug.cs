/*
 * Static Fail hook that takes an error message; its body is empty.
 */
namespace GauntletFramework
{
    internal static class Debug
    {
        public static void Fail(string Error)
        {
        }
    }
}
