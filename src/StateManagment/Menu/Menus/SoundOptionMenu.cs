/*
 * Options menu with a Back item and two scroll bars that start from the current Settings volumes.
 * Each update copies both bars' ScrollValue back into Settings, so volume changes apply while the
 * menu is still open. Both transition properties return true. The background is an outward
 * gradient from dark violet to black, built once in the constructor.
 */
using GauntletFramework.StateManagment;
using Microsoft.Xna.Framework;
using GauntletFramework.StateManagment.Menu;

namespace GauntletFramework.StateManagment.Menu.Menus
{
    class SoundOptionMenu : MenuState
    {
        MenuScrollBar Sound;
        MenuScrollBar Music;

        public override bool StartTransition
        {
            get
            {
                return true;
            }
        }

        public override bool EndTransition
        {
            get
            {
                return true;
            }
        }

        public SoundOptionMenu()
            : base()
        {
           Background = Texture.Gradiant.OutwardGradiant(Game.GraphicsDevice, Color.DarkViolet, Color.Black);

           MenuItems.Add(new MenuItem(MenuFont, "Back", "action back once", new Vector2(100,50)));
           // Assignment inside Add keeps a reference to each bar so Update can read its value.
           MenuItems.Add(Sound = new MenuScrollBar(MenuFont, "Sound Volume", new Vector2(100, 100), Settings.SoundVolume));
           MenuItems.Add(Music = new MenuScrollBar(MenuFont, "Music Volume", new Vector2(100,150), Settings.MusicVolume));

        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            Settings.SoundVolume = Sound.ScrollValue;
            Settings.MusicVolume = Music.ScrollValue;
        }

    }
}
