/*
 * Menu built by reflection: a Back entry followed by one entry per public type that derives
 * directly from GameStarter, each labelled with the starter's name, font and colour.
 */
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

        public NewGameMenu()
        {
            Type StateStarter = typeof(GameStarter);
            Assembly GameAssembly = Assembly.GetExecutingAssembly();

            MenuItems.Add(new MenuItem(MenuFont, "Back", "Action Back Once", new Vector2(100f, 50f)));

            float ItemY = 100.0f;
            foreach (var ExportedType in GameAssembly.GetExportedTypes ())
            {
                // Only direct subclasses qualify; GameStarter itself, whose base type is object,
                // and deeper subclasses are skipped.
                if(ExportedType.BaseType == StateStarter)
                {
                    // A starter is created here just to read its label, and again by MenuState
                    // when chosen, since the target is its type name.
                    var Starter = (GameStarter) GameAssembly.CreateInstance(ExportedType.FullName);

                    //add items to the menu
                    MenuItems.Add(new MenuItem(Starter.NameFont, Starter.Name, ExportedType.FullName, new Vector2(100f, ItemY), Starter.NameColor));
                    ItemY += 50f;
                }
            }
        }

    }
}
