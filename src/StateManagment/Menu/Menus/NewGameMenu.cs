#region Using Statements

using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GauntletFramework.Games;

#endregion

namespace GauntletFramework.StateManagment.Menu.Menus
{
    public class NewGameMenu : MenuState
    {
        public override bool StartTransition { get { return false; } }
        public override bool EndTransition { get { return false; } }

        /// <summary>
        /// Lists every exported type whose direct base is GameStarter; deeper subclasses are
        /// skipped.
        /// </summary>
        public NewGameMenu()
        {
            Type StateStarter = typeof(GameStarter);
            Assembly containsEvents = Assembly.GetExecutingAssembly();

            MenuItems.Add(new MenuItem(MenuFont, "Back", "Action Back Once", new Vector2(100f, 50f)));

            float num = 100.0f;
            foreach (var typei in containsEvents.GetExportedTypes ())
            {
                if(typei.BaseType == StateStarter)
                {
                    // Each starter is built once here only for its name, font and colour; choosing
                    // the item creates a new one by name.
                    var Game = (GameStarter) Assembly.GetExecutingAssembly().CreateInstance(typei.FullName);

                    //add items to the menu
                    MenuItems.Add(new MenuItem(Game.NameFont, Game.Name, typei.FullName, new Vector2(100f, num), Game.NameColor));
                    // Items are stacked 50 pixels apart below Back.
                    num += 50f;
                }
            }
        }

    }
}
