/*
 * Sets up the framework's window, content root and fixed update rate, then owns the shared
 * SpriteBatch, input and state stack that the rest of the program reaches through StaticGame.
 * Initialize builds these and pushes MainMenu as the first state. Each Update quits once the stack
 * is empty. Each Draw wraps every component's drawing in one SpriteBatch pass and then paints
 * black borders around the title-safe area.
 */
#region Using Statements
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GauntletFramework.StateManagment;
using GauntletFramework.StateManagment.Menu.Menus;
using GauntletFramework.Input;
using GauntletFramework.Texture;

#endregion

namespace GauntletFramework
{
    public class GNTMainGame : Microsoft.Xna.Framework.Game
    {
        public GraphicsDeviceManager graphics;

        public StateStack StateStack;
        public BasicInput BasicInput;
        public SpriteBatch SpriteBatch;


        public Texture2D MonoColor;



        public GNTMainGame()
        {
            graphics = new GraphicsDeviceManager(this);

            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 480;
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight | DisplayOrientation.Portrait;
            graphics.ApplyChanges();

            IsMouseVisible = true;

            Content.RootDirectory = "Content";

            // 333333 ticks is 33.3333 ms, so the game asks for about 30 updates per second.
            TargetElapsedTime = TimeSpan.FromTicks(333333);
        }


        protected override void Initialize()
        {
            MonoColor = Content.Load<Texture2D>("GauntletBase\\MonoColor");

            SpriteBatch = new SpriteBatch(GraphicsDevice);

            // StaticGame forwards every property to this instance, so it is assigned before
            // BasicInput, StateStack and MainMenu are created. State constructors in this program,
            // such as Test5's, read StaticGame.Content.
            StaticGame.Game = this;

            BasicInput = new BasicInput();

            StateStack = new StateStack();
            StateStack.PushState(new MainMenu());
            Components.Add(StateStack);

            Components.Add(BasicInput);

            // Runs last so the components added above get their own Initialize call from the base
            // game.
            base.Initialize();
        }


        protected override void Update(GameTime gameTime)
        {
            
            // An empty stack means the last state was popped. Returning skips base.Update, so no
            // component updates on the exiting frame.
            if (StateStack.Count <= 0)
            {
                Exit();
                return;
            }
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // StaticGame.SpriteBatch is this game's SpriteBatch field, so states drawing through
            // StaticGame add to this same Begin/End pass.
            StaticGame.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            // Component drawing happens here, inside the open batch and before the borders. With
            // Deferred sorting, later draws land on top, so the borders cover anything drawn past
            // the safe area.
            base.Draw(gameTime);

            //Black line around the screen

            Rectangle ss = StaticGame.ScreenSize;

            // Each border is 1000 px thick, and the top and bottom ones are 2000 px wider to fill
            // the corners. For ss = (0,0,800,480) the top one is (-1000,-1000,2800,1000), which
            // ends exactly at y = 0.
            Rectangle TopRectangle = new Rectangle(ss.X-1000, ss.Y-1000, ss.Width + 2000, 1000);
            SpriteBatch.Draw(MonoColor, TopRectangle, Color.Black);

            Rectangle BottomRectangle = new Rectangle(ss.X - 1000, ss.Y + ss.Height, ss.Width + 2000, 1000);
            SpriteBatch.Draw(MonoColor, BottomRectangle, Color.Black);

            Rectangle LeftRectangle = new Rectangle(ss.X - 1000, ss.Y - 1000, 1000, ss.Height + 2000);
            SpriteBatch.Draw(MonoColor, LeftRectangle, Color.Black);

            Rectangle RightRectangle = new Rectangle(ss.X + ss.Width, ss.Y - 1000, 1000, ss.Height + 2000);
            SpriteBatch.Draw(MonoColor, RightRectangle, Color.Black);

            //End of black line

            StaticGame.SpriteBatch.End();


        }
    }
}
