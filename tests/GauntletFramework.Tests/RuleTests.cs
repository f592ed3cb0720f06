/*
 * Checks the rules the jobs rest on: BasicInput's button edges and touch zones, menu item targets,
 * StateStack counts and replacement, sprite sheet frames, animation steps and gradient textures.
 * Input tests skip the real devices. Feed writes keyboard, pad and touch snapshots into
 * BasicInput's private fields by reflection, then calls UpdateStandardInput once, so each Feed is
 * one input frame. DrawFrame runs after each layout change, and the zones read back afterwards
 * match that layout.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GauntletFramework.Input;
using GauntletFramework.SpriteManagment;
using GauntletFramework.StateManagment;
using GauntletFramework.StateManagment.Menu;
using GauntletFramework.StateManagment.Transition;
using GauntletFramework.Texture;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;
using static GauntletFramework.Input.AdvancedButtonState;

namespace GauntletFramework.Tests
{
    /// <summary>
    /// The rules the jobs rest on: input edges and touch zones, menu targets, the stack's counts,
    /// sprite sheets, animations and gradients.
    /// </summary>
    public class RuleTests : GameTest
    {
        public RuleTests(GameFixture Fixture) : base(Fixture) { }

        /// <summary>
        /// A default GamePadState with nothing pressed, used for every pad slot a test does not
        /// set.
        /// </summary>
        static readonly GamePadState NoPad = new GamePadState();

        /// <summary>
        /// One BasicInput update with these device snapshots in place of the real devices.
        /// </summary>
        static void Feed(KeyboardState Keyboard, GamePadState Pad, params TouchLocation[] Touches)
        {
            void Set(string Name, object Value) => typeof(BasicInput).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Input, Value);
            // The current snapshots move to the previous ones first, so each button's edge is
            // worked out against the last Feed.
            Set("PreviousKeyboard", Get<KeyboardState>(Input, "CurrentKeyboard"));
            Set("PreviousGamePads", Get<GamePadState[]>(Input, "CurrentGamePads"));
            Set("PreviousTouches", Get<TouchCollection>(Input, "CurrentTouches"));
            Set("CurrentKeyboard", Keyboard);
            // Only the first of the four pads gets the given state.
            Set("CurrentGamePads", new[] { Pad, NoPad, NoPad, NoPad });
            Set("CurrentTouches", new TouchCollection(Touches));
            typeof(BasicInput).GetMethod("UpdateStandardInput", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Input, null);
        }

        /// <summary>
        /// A keyboard-only frame: the listed keys are down, with no pad and no touches.
        /// </summary>
        static void Feed(params Keys[] Keys) => Feed(new KeyboardState(Keys), NoPad);

        static TouchLocation Touch(int Id, int X, int Y, TouchLocationState State = TouchLocationState.Pressed) => new TouchLocation(Id, State, new Vector2(X, Y));

        [Fact]
        public void ButtonsGoPressedDownReleasedUpAndTheLastSourceWithAnEdgeWins()
        {
            // The empty Feed clears the keys so Z arrives as an edge. Z gives Pressed on both
            // Action1 and ButtonYes; held, it gives Down, then Released when lifted, then Up.
            Feed();
            Feed(Keys.Z);
            Assert.Equal((Pressed, Pressed), (Input.Action1, Input.ButtonYes));
            Feed(Keys.Z);
            Assert.Equal(Down, Input.Action1);
            Feed();
            Assert.Equal(Released, Input.Action1);
            Feed();
            Assert.Equal(Up, Input.Action1);

            // Escape presses both Back and No.
            Feed(Keys.Escape);
            Assert.Equal((Pressed, Pressed), (Input.ButtonBack, Input.ButtonNo));

            // The pad's A goes down as Z comes up: the keyboard is read after the pad.
            Feed(Keys.Z);
            Feed(new KeyboardState(), new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.A));
            Assert.Equal(Released, Input.Action1);
            // A held pad button has no edge, so Action1 settles to Up; the stick past 0.9 is an arrow.
            Feed(new KeyboardState(), new GamePadState(new Vector2(-1, 0), Vector2.Zero, 0, 0, Buttons.A));
            Assert.Equal((Up, Pressed), (Input.Action1, Input.ArrowLeft));
        }

        [Fact]
        public void TouchesHitTheControlsOfTheLayoutAndAnyTouchIsEveryActionWithNone()
        {
            // An empty Feed first, so no key from an earlier frame is still down.
            Feed();
            Input.PhoneInputState = PhoneInputState.PhoneControlBottom;
            DrawFrame();
            // In the bottom layout, (10, 400) lies in the arrow zone (0, 330, 150, 150) and gives
            // Left, (720, 360) gives Action1 and (400, 450) gives Pause. Up is not touched.
            Feed(new KeyboardState(), NoPad, Touch(1, 10, 400), Touch(2, 720, 360), Touch(3, 400, 450));
            Assert.Equal((Pressed, Up, Pressed, Pressed), (Input.ArrowLeft, Input.ArrowUp, Input.Action1, Input.ActionPause));
            // Releasing touch 1 releases Left, while touch 2 moving keeps Action1 Down.
            Feed(new KeyboardState(), NoPad, Touch(1, 10, 400, TouchLocationState.Released), Touch(2, 720, 360, TouchLocationState.Moved));
            Assert.Equal((Released, Down), (Input.ArrowLeft, Input.Action1));

            // With no layout there are no zones, and one touch anywhere, here (780, 20), presses
            // all five action and yes/no buttons.
            Input.PhoneInputState = PhoneInputState.PhoneControlNone;
            DrawFrame();
            Assert.Equal(Rectangle.Empty, Get<Rectangle>(Input, "ArrowZone"));
            Feed(new KeyboardState(), NoPad, Touch(6, 780, 20));
            Assert.Equal(new[] { Pressed, Pressed, Pressed, Pressed, Pressed }, new[] { Input.Action1, Input.Action2, Input.Action3, Input.ButtonYes, Input.ButtonNo });
            // Touch 6 is lifted before the layout changes.
            Feed(new KeyboardState(), NoPad, Touch(6, 780, 20, TouchLocationState.Released));

            Input.PhoneInputState = PhoneInputState.PhoneControlYesNo;
            DrawFrame();
            // In the yes/no layout, (300, 240) presses Yes and (400, 240) presses neither.
            Feed(new KeyboardState(), NoPad, Touch(7, 300, 240), Touch(8, 400, 240));
            Assert.Equal((Pressed, Up), (Input.ButtonYes, Input.ButtonNo));
        }

        [Fact]
        public void MenuTargetsActOnKnownActionsAndStatesAndIgnoreTheRest()
        {
            // The first three targets are an unknown type name, a type that is neither a state nor
            // a game, and an unknown action. Choosing any of them must leave the menu on top. The
            // fourth, written in capitals, must still pop one state.
            var Menu = new MenuState(new List<MenuItem>
            {
                new MenuItem("Unknown", "No.Such.Type"),
                new MenuItem("Neither a state nor a game", "GauntletFramework.StateManagment.TimedEvent"),
                new MenuItem("Another action", "action jump"),
                new MenuItem("Back", "ACTION BACK ONCE"),
            }, Gradiant.HorizontalGradiant(Game.GraphicsDevice, Color.Black, Color.Black));
            Stack.PushState(Menu);
            int Count = Stack.Count;

            // Each pass chooses the selected item, checks the menu is still on top, then moves
            // down, so the final Action1 lands on the fourth item.
            for (int i = 0; i < 3; i++)
            {
                Hit(ref Input.Action1);
                Assert.Same(Menu, Stack.PeekState());
                Hit(ref Input.ArrowDown);
            }
            Hit(ref Input.Action1);
            Assert.Equal(Count - 1, Stack.Count);
        }

        [Fact]
        public void PopStateKeepsItsCountInRangeAndReplaceTopStateAddsATransitionWhenAStateAsks()
        {
            // A new StateStack of its own, so counts start from 0 and the game's stack is
            // untouched.
            var Own = new StateStack();
            for (int i = 0; i < 4; i++)
                Own.PushState(new MenuState());
            // Starting at 4, PopState(0) and PopState(null) each remove one state, and
            // PopState(10) removes only the two that are left.
            Own.PopState(0);
            Assert.Equal(3, Own.Count);
            Own.PopState(null);
            Assert.Equal(2, Own.Count);
            Own.PopState(10);
            Assert.Equal(0, Own.Count);

            var Menu = new MenuState();
            Own.PushState(new MenuState());
            // A MenuState replacing a MenuState swaps in place with no transition. A plain State
            // leaves a slide transition on top and a count of 2.
            Own.ReplaceTopState(Menu);
            Assert.Equal((1, Menu), (Own.Count, Own.PeekState()));
            Own.ReplaceTopState(new State());
            Assert.IsType<SlideTransitionState>(Own.PeekState());
            Assert.Equal(2, Own.Count);
        }

        [Fact]
        public void SheetFramesRunRowByRowAndAnIndexOutsideGivesTheWholeTexture()
        {
            // Guy is 128 by 128, cut 4 by 4 into 32-pixel frames, so half a frame is 16 by 16.
            // Frames run along rows: 6 is row 1, column 2, at (64, 32), and 15, the last, is at
            // (96, 96). Both 16 and -1 are outside and give the whole texture.
            var Sheet = new SpriteSheet(Game.Content.Load<Texture2D>("Games\\Test5\\Guy"), 4, 4);
            Assert.Equal(new Vector2(16, 16), Sheet.HalfFrame);
            Assert.Equal(new Rectangle(64, 32, 32, 32), Sheet.GetRectangle(6));
            Assert.Equal(new Rectangle(96, 96, 32, 32), Sheet.GetRectangle(15));
            Assert.Equal(new Rectangle(0, 0, 128, 128), Sheet.GetRectangle(16));
            Assert.Equal(new Rectangle(0, 0, 128, 128), Sheet.GetRectangle(-1));
        }

        [Fact]
        public void AnimationsStepOneFrameAPlayAndOnlyOneShotsFinish()
        {
            var Sheet = new SpriteSheet(Game.Content.Load<Texture2D>("Games\\Test6\\Jelly"), 2, 2);
            // Both animations play frames 0 to 1 at 0.1 s a frame; one loops and one does not.
            var Loop = new SpriteSheetAnimation(0, 1, .1f, true, Sheet);
            var Once = new SpriteSheetAnimation(0, 1, .1f, false, Sheet);

            // Even a 5 s update steps only one frame, from 0 to 1. Then 0.05 s, half a frame,
            // stays on 1, and a second 0.05 s completes it, so the loop wraps to 0 without
            // finishing.
            Loop.Update(5f);
            Assert.Equal(1, Get<int>(Loop, "CurrentFrame"));
            Loop.Update(.05f);
            Assert.Equal(1, Get<int>(Loop, "CurrentFrame"));
            Loop.Update(.05f);
            Assert.Equal((0, false), (Get<int>(Loop, "CurrentFrame"), Loop.Finished));
            // After two 0.1 s steps the one-shot is on frame 0 and Finished.
            Once.Update(.1f);
            Once.Update(.1f);
            Assert.Equal((0, true), (Get<int>(Once, "CurrentFrame"), Once.Finished));

            // The copy takes the loop's frame range, so 200 random frames must give both 0 and 1
            // and nothing else.
            var Copy = new SpriteSheetAnimation(Loop);
            var Frames = Enumerable.Range(0, 200).Select(_ => { Copy.SetRandomFrame(); return Get<int>(Copy, "CurrentFrame"); });
            Assert.Equal(new[] { 0, 1 }, Frames.Distinct().OrderBy(f => f));
        }

        [Fact]
        public void GradientsHoldTheirColoursAndTheOutwardOneMixesTheEdges()
        {
            // Reads every pixel of a texture as packed colour values, row by row.
            uint[] Data(Texture2D Texture)
            {
                var Pixels = new uint[Texture.Width * Texture.Height];
                Texture.GetData(Pixels);
                return Pixels;
            }
            // Both straight gradients are two pixels: the first colour, then the second.
            Assert.Equal(new[] { Color.Red.PackedValue, Color.Blue.PackedValue }, Data(Gradiant.VerticalGradiant(Game.GraphicsDevice, Color.Red, Color.Blue)));
            Assert.Equal(new[] { Color.Red.PackedValue, Color.Blue.PackedValue }, Data(Gradiant.HorizontalGradiant(Game.GraphicsDevice, Color.Red, Color.Blue)));

            // Pixel 4 of the outward gradient holds the first colour, black, and pixel 8 the
            // second, white. Pixel 1 mixes them to 180 in each colour channel, fully opaque.
            var Outward = Data(Gradiant.OutwardGradiant(Game.GraphicsDevice, Color.Black, Color.White)).Select(p => new Color(p)).ToArray();
            Assert.Equal(Color.Black, Outward[4]);
            Assert.Equal(new Color(180, 180, 180, 255), Outward[1]);
            Assert.Equal(Color.White, Outward[8]);
        }
    }
}
