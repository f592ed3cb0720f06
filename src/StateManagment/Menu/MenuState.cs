/*
 * Vertical list menu state: arrow presses move a wrapping selection, and Action1 or Yes activates
 * the selected item's target string. A target containing "action " is a command, either back once
 * or back to main menu; any other target is taken as a full type name, created by reflection and
 * pushed, directly if it is a State or through CreateGame if it is a GameStarter. Subclasses fill
 * MenuItems and Background in their constructors.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GauntletFramework.Input;

#endregion

namespace GauntletFramework.StateManagment.Menu
{
    public class MenuState : State
    {
        /// <summary>
        /// Shared by every menu and loaded by the first one constructed.
        /// </summary>
        public static SpriteFont MenuFont;

        protected int SelectedItem = 0;

        protected List<MenuItem> MenuItems = new List<MenuItem>();
        protected Texture2D Background;

        /// <summary>
        /// Both flags are false for menus; TestMenu turns them back on.
        /// </summary>
        public override bool StartTransition { get { return false; } }
        public override bool EndTransition { get { return false; } }

        public override PhoneInputState DefaultPhoneInputState
        {
            get{ return PhoneInputState.PhoneControlBottom; }
        }

        public MenuState()
        {
            if (MenuFont == null)
            {
                MenuFont = Game.Content.Load<SpriteFont>("GauntletBase\\MenuFont");
            }
            SelectedItem = 0;
            MenuItems = new List<MenuItem>();
            // Two black pixels, so the default background is plain black.
            Background = Texture.Gradiant.HorizontalGradiant(Game.GraphicsDevice, Color.Black, Color.Black);   
        }

        public MenuState(List<MenuItem> MenuItems, Texture2D Background)
        {
            if (MenuFont == null)
            {
                MenuFont = Game.Content.Load<SpriteFont>("GauntletBase\\MenuFont");
            }
            SelectedItem = 0;
            // The caller's list is kept, not copied.
            this.MenuItems = MenuItems;
            this.Background = Background;
        }



        public override void Update(GameTime gameTime)
        {
            // With no items the method returns before base.Update, so children and the Back button
            // are not processed.
            if (MenuItems.Count == 0)
                return;

            var input = ((GNTMainGame)Game).BasicInput;

            // Clear the old flag first so only the final index ends up selected.
            MenuItems[SelectedItem].selected = false;

            //move selection up or down
            if (input.ArrowDown == AdvancedButtonState.Pressed)
            {
                SelectedItem++;
            }
            if (input.ArrowUp == AdvancedButtonState.Pressed)
            {
                SelectedItem--;
            }

            //Is the selected index out of bounds?
            if (SelectedItem < 0)
                SelectedItem += MenuItems.Count;

            if (SelectedItem > MenuItems.Count - 1)
                SelectedItem -= MenuItems.Count;

            MenuItems[SelectedItem].selected = true;

            //If action 1 was pressed see what the target menu is and then push it into the stack
            if (input.Action1 == AdvancedButtonState.Pressed || input.ButtonYes == AdvancedButtonState.Pressed)
            {
                string target = MenuItems[SelectedItem].Target;
                // Matching is case-insensitive; an action string other than the two below does
                // nothing.
                if (target.ToLower().Contains("action "))
                {
                    if (target.ToLower() == "action back once")
                    {
                        this.Finished = true;
                    }
                    else if (target.ToLower() == "action back to main menu")
                    {
                        StaticGame.StateStack.BackToMenu();
                    }
                }
                else
                {
                    //try to create the target state
                    object TargetGameState = null;
                    try{
                        // Looks up the type by full name in the executing assembly; an unknown
                        // name gives null, while a constructor that throws lands in the catch.
                        TargetGameState = System.Reflection.Assembly.GetExecutingAssembly()
                        .CreateInstance(target);
                    }
                    catch (Exception e)
                    {
                        Debug.Fail("Error in menu target (" + target + ")\n" + e.ToString());
                    }

                    if (TargetGameState != null)
                    {
                        if (TargetGameState is State S)
                        {
                            StaticGame.StateStack.PushState(S);
                        }
                        else if (TargetGameState is GauntletFramework.Games.GameStarter GS)
                        {
                            // A starter is not pushed itself; the State it builds is.
                            StaticGame.StateStack.PushState(GS.CreateGame());
                        }
                        else
                        {
                            Debug.Fail("Error unknown type of menu target (" + target + ")");
                        }
                    }
                    else
                    {
                        Debug.Fail("Error no menu target (" + target + ")");
                    }
                }
            }

            foreach (MenuItem Item in MenuItems)
                Item.Update(gameTime);

            // Runs after item handling, so the Back button check in State comes last.
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            var G = StaticGame.SpriteBatch;

            // Background is stretched over the whole back buffer.
            G.Draw(Background, this.Game.GraphicsDevice.PresentationParameters.Bounds, Color.White);

            foreach (MenuItem Item in MenuItems)
                Item.Draw(gameTime);
        }
    }

}
