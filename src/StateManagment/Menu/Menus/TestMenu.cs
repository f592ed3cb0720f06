/*
 * Test menu whose middle entries each push another TestMenu, so menus can be nested repeatedly;
 * the top entry returns to the main menu and the bottom one finishes a single level.
 */
#region Using Statements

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
    public class TestMenu : MenuState
    {
        /// <summary>
        /// Unlike the other menus shown, both transition flags are true.
        /// </summary>
        public override bool StartTransition { get { return true; } }
        public override bool EndTransition { get { return true; } }

        public TestMenu()
        {
            //add items to the menu
            Background = Texture.Gradiant.OutwardGradiant(Game.GraphicsDevice, Color.Black, Color.DarkViolet); 
            // Lower-case action strings still match, since MenuState lower-cases before comparing.
            MenuItems.Add(new MenuItem(MenuFont, "BACK TO MAIN MENU!", "action back to main menu", new Vector2(100, 50)));
            // Each of these six entries creates and pushes a new TestMenu.
            MenuItems.Add(new MenuItem(MenuFont, "More", "GauntletFramework.StateManagment.Menu.Menus.TestMenu", new Vector2(100, 100)));
            MenuItems.Add(new MenuItem(MenuFont, "Moar", "GauntletFramework.StateManagment.Menu.Menus.TestMenu", new Vector2(100, 150)));
            MenuItems.Add(new MenuItem(MenuFont, "More?", "GauntletFramework.StateManagment.Menu.Menus.TestMenu", new Vector2(100, 200)));
            MenuItems.Add(new MenuItem(MenuFont, "Moar!", "GauntletFramework.StateManagment.Menu.Menus.TestMenu", new Vector2(100, 250)));
            MenuItems.Add(new MenuItem(MenuFont, "More!", "GauntletFramework.StateManagment.Menu.Menus.TestMenu", new Vector2(100, 300)));
            MenuItems.Add(new MenuItem(MenuFont, "Moar??", "GauntletFramework.StateManagment.Menu.Menus.TestMenu", new Vector2(100, 350)));
            // Finishes only this menu, unlike the first entry.
            MenuItems.Add(new MenuItem(MenuFont, "BACK ONCE", "action back once", new Vector2(100, 400)));
        }
    }
}
