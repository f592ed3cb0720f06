using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GauntletFramework.Input;
using GauntletFramework.StateManagment;
using GauntletFramework.StateManagment.Menu;
using GauntletFramework.StateManagment.Transition;
using Microsoft.Xna.Framework;
using Xunit;

// The game owns one GL context, bound to the thread that made it, so every test runs in turn.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GauntletFramework.Tests
{
    /// <summary>
    /// One real game for the whole run, started for one frame: its main menu is on the stack.
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public readonly GNTMainGame Game = new GNTMainGame();

        public GameFixture()
        {
            Game.RunOneFrame();
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    /// <summary>
    /// Drives the stack the way the game does, with BasicInput's buttons set by hand, since a game
    /// tick re-reads the real devices; leaves the stack, input and screen as it found them.
    /// </summary>
    [Collection("Game")]
    public abstract class GameTest : IDisposable
    {
        protected static readonly GameTime Frame = new GameTime(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1 / 30.0));
        protected readonly GNTMainGame Game;
        readonly int StartCount;

        protected GameTest(GameFixture Fixture)
        {
            Game = Fixture.Game;
            StartCount = Stack.Count;
        }

        protected static StateStack Stack => StaticGame.StateStack;
        protected static BasicInput Input => StaticGame.BasicInput;

        protected static void Tick(int Frames = 1)
        {
            for (int i = 0; i < Frames; i++)
                Stack.Update(Frame);
        }

        /// <summary>
        /// Gives a button one state for one update, then lets it go up.
        /// </summary>
        protected static void Hit(ref AdvancedButtonState Button, AdvancedButtonState State = AdvancedButtonState.Pressed)
        {
            Button = State;
            Tick();
            Button = AdvancedButtonState.Up;
        }

        protected static void Settle()
        {
            for (int i = 0; i < 60 && Stack.PeekState() is TransitionState; i++)
                Tick();
        }

        /// <summary>
        /// The game's own Draw: one SpriteBatch around the stack, the input's controls and the bars.
        /// </summary>
        protected void DrawFrame()
        {
            typeof(Game).GetMethod("Draw", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Game, new object[] { Frame });
        }

        protected static List<MenuItem> Items(MenuState Menu) => Get<List<MenuItem>>(Menu, "MenuItems");

        public static T Get<T>(object Owner, string Name)
        {
            for (var Type = Owner.GetType(); Type != null; Type = Type.BaseType)
            {
                var Field = Type.GetField(Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (Field != null)
                    return (T)Field.GetValue(Owner);
            }
            throw new MissingFieldException(Owner.GetType().Name, Name);
        }

        public void Dispose()
        {
            while (Stack.Count > StartCount)
                Stack.PopState(Stack.Count - StartCount);
            foreach (var Field in typeof(BasicInput).GetFields().Where(f => f.FieldType == typeof(AdvancedButtonState)))
                Field.SetValue(Input, AdvancedButtonState.Up);
            Input.PhoneInputState = Stack.PeekState().DefaultPhoneInputState;
            Stack.TransitionType = TransitionType.Slide;
            Game.graphics.PreferredBackBufferWidth = 800;
            Game.graphics.PreferredBackBufferHeight = 480;
            Game.graphics.ApplyChanges();
        }
    }
}
