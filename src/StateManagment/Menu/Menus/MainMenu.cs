/*
 * Top-level menu with a violet-to-black background and three entries: new game, sound options and
 * exit.
 */
#region Using Statements

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

#endregion

namespace GauntletFramework.StateManagment.Menu.Menus
{
    public class MainMenu : MenuState
    {
        public override bool StartTransition { get { return false; } }
        public override bool EndTransition { get { return false; } }

        public MainMenu()
        {
            // Replaces the black background set by the base constructor, which runs first.
            Background = Texture.Gradiant.OutwardGradiant(Game.GraphicsDevice, Color.DarkViolet, Color.Black);

            // Targets are full type names that MenuState creates by reflection when chosen.
            MenuItems.Add(new MenuItem(MenuFont, "Start Game", "GauntletFramework.StateManagment.Menu.Menus.NewGameMenu", new Vector2(100, 50)));
            MenuItems.Add(new MenuItem(MenuFont, "Sound Option", "GauntletFramework.StateManagment.Menu.Menus.SoundOptionMenu", new Vector2(100, 100)));
            // Exit only finishes this menu state; matching is case-insensitive.
            MenuItems.Add(new MenuItem(MenuFont, "Exit", "Action Back Once", new Vector2(100, 150)));
        }
    }
}
