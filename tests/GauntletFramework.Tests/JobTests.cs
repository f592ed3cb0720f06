/*
 * Drives the shared game through the screens a player meets and checks what each one shows or
 * changes: the main menu, sound options, the game list, the sample games, pause and both kinds of
 * transition. Each test pushes onto the StateStack it inherits from GameTest and presses
 * BasicInput buttons by hand with Hit. Settle waits until no TransitionState is on top. Private
 * fields are read with Get, and pixels are checked by calling the game's own Draw and reading back
 * the 800 by 480 back buffer.
 */
using System;
using System.Linq;
using System.Threading;
using GauntletFramework.Games.TestGame1;
using GauntletFramework.Games.TestGame2;
using GauntletFramework.Games.TestGame3;
using GauntletFramework.Games.TestGame5;
using GauntletFramework.Games.TestGame6;
using GauntletFramework.Input;
using GauntletFramework.SpriteManagment;
using GauntletFramework.StateManagment;
using GauntletFramework.StateManagment.Loading;
using GauntletFramework.StateManagment.Menu.Menus;
using GauntletFramework.StateManagment.Transition;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;
using static GauntletFramework.Input.AdvancedButtonState;

namespace GauntletFramework.Tests
{
    /// <summary>
    /// One test for each job the program sets out to do, driven through its own screens.
    /// </summary>
    public class JobTests : GameTest
    {
        public JobTests(GameFixture Fixture) : base(Fixture) { }

        [Fact]
        public void StartsOnTheMainMenuOverAVioletGradientWithTheControlsAtTheBottom()
        {
            // The fixture ran one frame, so this is the fixture's own main menu. Its items are
            // compared in order.
            var Menu = Assert.IsType<MainMenu>(Stack.PeekState());
            Assert.Equal(new[] { "Start Game", "Sound Option", "Exit" }, Items(Menu).Select(i => i.Text));
            Assert.Equal(PhoneInputState.PhoneControlBottom, Input.PhoneInputState);

            // Draw runs first so the back buffer holds a finished frame before it is read back.
            DrawFrame();
            var Pixels = new Color[800 * 480];
            Game.GraphicsDevice.GetBackBufferData(Pixels);
            // The buffer is read row by row, 800 pixels to a row, so 240 * 800 + 400 = 192400 is
            // the middle of the screen and index 0 is the top-left corner.
            Color Center = Pixels[240 * 800 + 400], Corner = Pixels[0];
            Assert.True(Center.B > 150 && Center.R > 100 && Center.G < 30, Center.ToString());
            Assert.True(Corner.R < 20 && Corner.B < 20, Corner.ToString());
            // In the bottom layout the arrow pad takes a 150-pixel square in the bottom-left
            // corner: 330 + 150 = 480, the full screen height.
            Assert.Equal(new Rectangle(0, 330, 150, 150), Get<Rectangle>(Input, "ArrowZone"));
        }

        [Fact]
        public void MenuSelectionWrapsAroundAndChoosingStartGamePushesNewGameMenu()
        {
            // A fresh MainMenu starts with its first item selected, whatever earlier tests did to
            // the fixture's menu.
            var Menu = new MainMenu();
            Stack.PushState(Menu);

            // Up from the first of three items wraps to the last one, and Down from the last wraps
            // back to the first.
            Hit(ref Input.ArrowUp);
            Assert.Equal(new[] { false, false, true }, Items(Menu).Select(i => i.selected));
            Hit(ref Input.ArrowDown);
            Assert.Equal(new[] { true, false, false }, Items(Menu).Select(i => i.selected));

            // ButtonYes confirms like Action1, and after this one update NewGameMenu is already on
            // top with no transition in front of it.
            Hit(ref Input.ButtonYes);
            Assert.IsType<NewGameMenu>(Stack.PeekState());
        }

        [Fact]
        public void ExitFinishesTheMainMenuAndLeavesTheStackEmpty()
        {
            // One Up from the first item wraps to Exit, and Action1 on Exit pops the fixture's
            // only menu.
            Assert.Equal(1, Stack.Count);
            Hit(ref Input.ArrowUp);
            Hit(ref Input.Action1);
            Assert.Equal(0, Stack.Count);

            // GameTest's Dispose peeks at the top state to restore the phone layout, so a main
            // menu is pushed back to bring the count to one again.
            Stack.PushState(new MainMenu());
        }

        [Fact]
        public void SoundOptionComesWithATransitionAndItsSlidersWriteSettings()
        {
            // The sliders write the shared Settings, so the volumes are saved first. Sound is put
            // back at the end; music is only checked to be unchanged.
            float Sound = Settings.SoundVolume, Music = Settings.MusicVolume;
            Stack.PushState(new MainMenu());
            // Down moves to Sound Option, the second item. Choosing it puts a slide transition on
            // top before the menu itself appears.
            Hit(ref Input.ArrowDown);
            Hit(ref Input.Action1);
            Assert.IsType<SlideTransitionState>(Stack.PeekState());
            Settle();
            var Menu = Stack.PeekState();
            Assert.Equal("SoundOptionMenu", Menu.GetType().Name);

            // Down selects the sound slider, and one Right adds 0.1. The check allows four decimal
            // places for float rounding.
            Hit(ref Input.ArrowDown);
            Hit(ref Input.ArrowRight);
            Assert.Equal(Sound + .1f, Settings.SoundVolume, 4);
            // Twelve Left steps take off 1.2, which is more than the raised volume, so the value
            // must stop at 0 and not go below it.
            for (int i = 0; i < 12; i++)
                Hit(ref Input.ArrowLeft);
            Assert.Equal(0f, Settings.SoundVolume);
            Assert.Equal(Music, Settings.MusicVolume);

            // Back acts when it is Released, and leaving the menu also goes through a slide
            // transition.
            Hit(ref Input.ButtonBack, Released);
            Assert.IsType<SlideTransitionState>(Stack.PeekState());
            Settings.SoundVolume = Sound;
        }

        [Fact]
        public void StartGameListsTheFiveGamesAndStartsTheChosenOne()
        {
            var Menu = new NewGameMenu();
            Stack.PushState(Menu);
            var List = Items(Menu);
            Assert.Equal("Back", List[0].Text);
            // Sorting ordinally makes the check independent of list order. In ordinal order '&'
            // comes before 'C', '2' before '3', and '[' after every capital letter, so the
            // bracketed text sorts last.
            Assert.Equal(new[] { "Sprite & Sprite Sheet example", "Sprite Collision Example", "Test2!!!", "Test3", "[GameStarter.Test1GameStarter]" },
                List.Skip(1).Select(i => i.Text).OrderBy(t => t, StringComparer.Ordinal));
            var Test3 = List.Single(i => i.Text == "Test3");
            Assert.Equal(Color.Turquoise, Test3.TextColor);

            // Selection starts on Back at index 0, so IndexOf(Test3) Down presses land on the
            // Test3 entry.
            for (int i = 0; i < List.IndexOf(Test3); i++)
                Hit(ref Input.ArrowDown);
            Hit(ref Input.Action1);
            Settle();
            // The started game must be exactly State, not a subclass of it.
            Assert.Equal(typeof(State), Stack.PeekState().GetType());
        }

        [Fact]
        public void Test1CountsUpOnItsOwnThread()
        {
            // Test1's starter returns a loading state, not a game, and that state has 100 steps to
            // count.
            var Load = Assert.IsType<Test1Load>(new Test1GameStarter().CreateGame());
            Stack.PushState(Load);
            Assert.Equal(100, Load.Total);
            // This thread never ticks the stack while it waits. SpinUntil polls for up to 3000 ms
            // until the progress passes 1, so the counting must happen on another thread. If the
            // wait fails, the message shows progress and total.
            Assert.True(SpinWait.SpinUntil(() => Load.Progress > 1, 3000), Load.Progress + " / " + Load.Total);
        }

        [Fact]
        public void Test2IsVerticalAndMovesAndColoursItsSquare()
        {
            Stack.PushState(new Test2GameStarter().CreateGame());
            Settle();
            var Game2 = Assert.IsType<Test2>(Stack.PeekState());
            // A viewport 480 wide once the transition settles means Test2 runs in portrait.
            Assert.Equal(480, Game.GraphicsDevice.Viewport.Width);

            // Right is held for 30 frames of 1/30 s each, which is one second of game time. After
            // that the square's X must be 200, checked to two decimal places.
            Input.ArrowRight = Down;
            Tick(30);
            Input.ArrowRight = Up;
            Assert.Equal(200f, Get<Vector2>(Game2, "Pos").X, 2);
            // Action1 and Action2 each act on release, and each sets its own shade.
            Hit(ref Input.Action1, Released);
            Assert.Equal(Color.Aqua, Get<Color>(Game2, "shade"));
            Hit(ref Input.Action2, Released);
            Assert.Equal(Color.GreenYellow, Get<Color>(Game2, "shade"));
        }

        [Fact]
        public void Test2sAction3StepsThroughAllSixLayouts()
        {
            Stack.PushState(new Test2());
            Settle();
            Input.PhoneInputState = PhoneInputState.PhoneControlNone;
            // Select is lazy, so these Hits run only when ToArray enumerates Seen inside the
            // assertion, one per element and in order. Starting from None, the sixth release comes
            // back to None.
            var Seen = Enumerable.Range(0, 6).Select(_ => { Hit(ref Input.Action3, Released); return Input.PhoneInputState; });
            Assert.Equal(new[] { PhoneInputState.PhoneControlTop, PhoneInputState.PhoneControlBottom, PhoneInputState.PhoneControlYesNo,
                PhoneInputState.PhoneControlPauseTop, PhoneInputState.PhoneControlPauseBottom, PhoneInputState.PhoneControlNone }, Seen.ToArray());
        }

        [Fact]
        public void PauseFadesInOverItsGame_PauseResumesAndBackEndsBoth()
        {
            // The count is taken before the push so the final check proves that Back removed both
            // the game and its pause.
            int Count = Stack.Count;
            var Game2 = new Test2();
            Stack.PushState(Game2);
            Settle();

            // Releasing Pause puts a StatePause over the game. Five frames later the layout is the
            // bottom pause controls.
            Hit(ref Input.ActionPause, Released);
            Assert.IsType<StatePause>(Stack.PeekState());
            Tick(5);
            Assert.Equal(PhoneInputState.PhoneControlPauseBottom, Input.PhoneInputState);
            // This frame is drawn with the pause over the game, so the pause's drawing runs on top
            // of a live state.
            DrawFrame();
            // A second Pause release resumes the game, and five more ticks let the pause leave the
            // stack.
            Hit(ref Input.ActionPause, Released);
            Tick(5);
            Assert.Same(Game2, Stack.PeekState());

            // Resumed while still fading in.
            Hit(ref Input.ActionPause, Released);
            // This release comes one frame after the one above, before the fade-in ends. Five
            // ticks later the game must still be on top.
            Hit(ref Input.ActionPause, Released);
            Tick(5);
            Assert.Same(Game2, Stack.PeekState());

            Hit(ref Input.ActionPause, Released);
            Tick();
            // Back while paused first uncovers the game, which is still on top after that update.
            // One more tick, plus any transition, removes the game too.
            Hit(ref Input.ButtonBack, Released);
            Assert.Same(Game2, Stack.PeekState());
            Tick();
            Settle();
            Assert.Equal(Count, Stack.Count);
        }

        [Fact]
        public void Test3IsABlankStateThatBackLeaves()
        {
            int Count = Stack.Count;
            // Test3 does nothing but leave on Back; once transitions settle, the count is what it
            // was before the push.
            Stack.PushState(new Test3GameStarter().CreateGame());
            Settle();
            Hit(ref Input.ButtonBack, Released);
            Settle();
            Assert.Equal(Count, Stack.Count);
        }

        [Fact]
        public void Test5WalksPastSpeedTenAndFallsBackToStandAfterAOneShot()
        {
            var Game5 = Assert.IsType<Test5>(new Test5GameStarter().CreateGame());
            Stack.PushState(Game5);
            Settle();
            var Player = Get<BasicSprite>(Game5, "Player");
            // Test5's player starts in the Stand animation.
            Assert.Equal("Stand", Player.GetAnimationName());

            Input.ArrowRight = Down;
            // Six frames of holding Right must switch the player to Walk.
            Tick(6);
            Input.ArrowRight = Up;
            Assert.Equal("Walk", Player.GetAnimationName());

            // Action1 on release plays the one-shot Glow and stops the player. Thirty frames, one
            // second, later the one-shot is over and Stand is back.
            Hit(ref Input.Action1, Released);
            Assert.Equal("Glow", Player.GetAnimationName());
            Assert.Equal(Vector2.Zero, Player.velocity);
            Tick(30);
            Assert.Equal("Stand", Player.GetAnimationName());
        }

        [Fact]
        public void Test6DimsWhatThePlayerTouchesPushesAndWrapsAtTheEdges()
        {
            var Game6 = Assert.IsType<Test6>(new Test6GameStarter().CreateGame());
            Stack.PushState(Game6);
            Settle();
            var Jelly = Get<BasicSprite[]>(Game6, "Jelly");
            for (int i = 0; i < Jelly.Length; i++)
            {
                // Every jelly goes on a 20-column grid, 40 pixels apart from (20, 20), and stands
                // still. Jelly 21, for example, sits at (60, 60). After this only the pairs placed
                // below can overlap.
                Jelly[i].position = new Vector2(20 + 40 * (i % 20), 20 + 40 * (i / 20));
                Jelly[i].velocity = Vector2.Zero;
            }
            // The other indices are picked relative to the JellyCollision value read from the
            // game, and % Length keeps them inside the array.
            int Pusher = Get<int>(Game6, "JellyCollision"), Pushed = (Pusher + 1) % Jelly.Length, Touched = (Pusher + 50) % Jelly.Length;
            // This jelly sits 10 pixels below the pusher. After one tick it must move straight
            // down at (0, 4).
            Jelly[Pushed].position = Jelly[Pusher].position + new Vector2(0, 10);
            // This jelly sits exactly on the pusher, and its velocity must stay zero.
            Jelly[(Pusher + 2) % Jelly.Length].position = Jelly[Pusher].position;
            // The player stands on the jelly 50 places on, which must dim to 0.4 in every channel
            // while the pusher stays white.
            Get<BasicSprite>(Game6, "Player").position = Jelly[Touched].position;
            // X = -31 is past the left edge, and after one tick this jelly must wrap to X = 820.
            Jelly[(Pusher + 70) % Jelly.Length].position = new Vector2(-31, 300);

            Tick();
            Assert.Equal(3, Get<int>(Game6, "Collisions"));
            Assert.Equal(new Color(.4f, .4f, .4f, .4f), Jelly[Touched].Color);
            Assert.Equal(Color.White, Jelly[Pusher].Color);
            Assert.Equal(new Vector2(0, 4), Jelly[Pushed].velocity);
            Assert.Equal(Vector2.Zero, Jelly[(Pusher + 2) % Jelly.Length].velocity);
            Assert.Equal(820, Jelly[(Pusher + 70) % Jelly.Length].position.X);
        }

        [Theory]
        [InlineData(TransitionType.Slide, typeof(SlideTransitionState))]
        [InlineData(TransitionType.FadeBlack, typeof(FadeBlackTransitionState))]
        public void TransitionsSwitchOrientationHalfwayAndFinishOnTheNewState(TransitionType Type, Type Expected)
        {
            // The next push uses this transition type. Dispose sets it back to Slide.
            Stack.TransitionType = Type;
            // Snapshot keeps the SpriteBatch it was last drawn with, so the test can check that
            // batch is disposed once the transition has drawn it.
            var Under = new Snapshot();
            Stack.PushState(Under);
            Settle();
            var Game2 = new Test2();
            Stack.PushState(Game2);
            var Transition = Stack.PeekState();
            Assert.IsType(Expected, Transition);

            // Three ticks in, the end render target exists and the viewport is still 800 wide.
            // Five more ticks pass the halfway point: the viewport turns to Test2's 480 while the
            // transition is still on top.
            Tick(3);
            DrawFrame();
            var Target = Get<RenderTarget2D>(Transition, "EndRenderTexture2D");
            Assert.NotNull(Target);
            Assert.True(Under.Batch.IsDisposed);
            Assert.Equal(800, Game.GraphicsDevice.Viewport.Width);
            Tick(5);
            Assert.Same(Transition, Stack.PeekState());
            Assert.Equal(480, Game.GraphicsDevice.Viewport.Width);
            DrawFrame();
            // Once the transition settles, Test2 is on top and the render target has been
            // disposed.
            Settle();
            Assert.Same(Game2, Stack.PeekState());
            Assert.True(Target.IsDisposed);
        }

        /// <summary>
        /// A blank state that keeps the batch it was last drawn with.
        /// </summary>
        class Snapshot : State
        {
            /// <summary>
            /// Null until the first Draw, then whatever StaticGame.SpriteBatch was at the latest
            /// one.
            /// </summary>
            public SpriteBatch Batch;

            public override void Draw(GameTime gameTime)
            {
                Batch = StaticGame.SpriteBatch;
            }
        }

        [Fact]
        public void TestMenuNestsOnMoreAndUnwindsToTheMainMenu()
        {
            // The second item of TestMenu opens another TestMenu. The first item of that one
            // unwinds both, back to the main menu and the count from before the first push.
            int Count = Stack.Count;
            var First = new TestMenu();
            Stack.PushState(First);
            Settle();
            Hit(ref Input.ArrowDown);
            Hit(ref Input.Action1);
            Settle();
            var Second = Assert.IsType<TestMenu>(Stack.PeekState());
            Assert.NotSame(First, Second);

            Hit(ref Input.Action1);
            Settle();
            Assert.IsType<MainMenu>(Stack.PeekState());
            Assert.Equal(Count, Stack.Count);
        }
    }
}
