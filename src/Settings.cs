/*
 * Shared volume levels, both starting at .5; SoundOptionMenu rewrites them every update.
 */
namespace GauntletFramework
{
    public static class Settings
    {
        public static float SoundVolume = .5f;
        public static float MusicVolume = .5f;
    }
}
