/*
 * Turns gamepad, keyboard and touch-panel readings into one set of logical buttons: arrows, three
 * actions, pause, yes, no and back. Each button is tracked as a per-frame edge state. Each Update
 * moves the last snapshot into the Previous fields and takes a new one. It then lets last frame's
 * Pressed and Released decay to Down and Up, and sets new edges from every mapped source. For
 * touch screens, Draw lays out on-screen button zones from PhoneInputState and draws their
 * textures. Update hit-tests touches against the zones left by the most recent Draw, so a layout
 * change reaches touch input only after the next Draw.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace GauntletFramework.Input
{
    public class BasicInput : DrawableGameComponent
    {
        /// <summary>
        /// The textures and font are static, so the null checks in the constructor load them once
        /// and every instance shares them.
        /// </summary>
        static Texture2D ActionButton;
        static Texture2D ArrowButton;
        static Texture2D YesNoButton;
        static Texture2D PauseButton;
        static SpriteFont DebugFont;

        
        /// <summary>
        /// Draw rewrites these zones every frame from PhoneInputState, and the following Update
        /// reads them. They stay Empty until the first Draw. An Empty zone contains no point, so it
        /// never produces a touch edge.
        /// </summary>
        Rectangle ArrowZone = Rectangle.Empty;
        Rectangle ActionZone = Rectangle.Empty;
        Rectangle YesNoZone = Rectangle.Empty;
        Rectangle PauseZone = Rectangle.Empty;

        /// <summary>
        /// Chooses which gamepad slot feeds the logical buttons. It indexes the four-element
        /// arrays, so it must stay in 0..3.
        /// </summary>
        int primaryPlayer = 0;

        /// <summary>
        /// Update copies each Current reference into Previous before GetState replaces Current, so
        /// each pair holds this frame and last frame.
        /// </summary>
        GamePadState[] CurrentGamePads;
        GamePadState[] PreviousGamePads;

        MouseState CurrentMouse;
        MouseState PreviousMouse;

        KeyboardState CurrentKeyboard;
        KeyboardState PreviousKeyboard;

        TouchCollection CurrentTouches;
        TouchCollection PreviousTouches;

        /// <summary>
        /// Pressed and Released hold for exactly one Update and then decay to Down and Up. Callers
        /// can therefore test the edge states for one-shot actions.
        /// </summary>
        public AdvancedButtonState ArrowLeft;
        public AdvancedButtonState ArrowRight;
        public AdvancedButtonState ArrowUp;
        public AdvancedButtonState ArrowDown;

        public AdvancedButtonState Action1;
        public AdvancedButtonState Action2;
        public AdvancedButtonState Action3;

        public AdvancedButtonState ActionPause;

        public AdvancedButtonState ButtonYes;
        public AdvancedButtonState ButtonNo;

        public AdvancedButtonState ButtonBack;


        PhoneInputState RawPhoneInputState;
        public PhoneInputState PhoneInputState
        {
            get
            {
                return RawPhoneInputState;
            }
            set
            {
                ChangePIS(value);
            }
        }
        /// <summary>
        /// Stores any value passed in, except PhoneControlPauseAuto. PauseAuto becomes PauseTop
        /// when the current layout is Top or PauseTop, and PauseBottom otherwise. For example,
        /// Bottom followed by PauseAuto stores PauseBottom, keeping the pause button on the edge
        /// the controls were on.
        /// </summary>
        void ChangePIS(PhoneInputState NewState)
        {
            if (NewState == PhoneInputState.PhoneControlPauseAuto)
                if (RawPhoneInputState == PhoneInputState.PhoneControlTop || RawPhoneInputState == PhoneInputState.PhoneControlPauseTop)
                    NewState = PhoneInputState.PhoneControlPauseTop;
                else
                    NewState = PhoneInputState.PhoneControlPauseBottom;
            RawPhoneInputState = NewState;
        
        }

        public BasicInput()
            : base(StaticGame.Game)
        {
            // Takes a first snapshot so the first Update has non-null Current arrays to copy into
            // Previous. Without it, indexing PreviousGamePads in UpdateStandardInput would fail on
            // the first frame.
            GetState();
            primaryPlayer = 0;
            if (ActionButton == null)
                ActionButton = Game.Content.Load<Texture2D>(@"GauntletBase\ActionButton");
            if (ArrowButton == null)
                ArrowButton = Game.Content.Load<Texture2D>(@"GauntletBase\ArrowButton");
            if (YesNoButton == null)
                YesNoButton = Game.Content.Load<Texture2D>(@"GauntletBase\YesNoButton");
            if (PauseButton == null)
                PauseButton = Game.Content.Load<Texture2D>(@"GauntletBase\PauseButton");
            if (DebugFont == null)
                DebugFont = Game.Content.Load<SpriteFont>(@"GauntletBase\MenuFont");
        }
        
        protected void GetState()
        {
            // A new array is allocated on every call. The reference already moved into
            // PreviousGamePads therefore keeps last frame's values instead of being overwritten.
            CurrentGamePads = new GamePadState[4];
            CurrentGamePads[0] = GamePad.GetState(PlayerIndex.One);
            CurrentGamePads[1] = GamePad.GetState(PlayerIndex.Two);
            CurrentGamePads[2] = GamePad.GetState(PlayerIndex.Three);
            CurrentGamePads[3] = GamePad.GetState(PlayerIndex.Four);
            CurrentMouse = Mouse.GetState();
            CurrentKeyboard = Keyboard.GetState();
            CurrentTouches = TouchPanel.GetState();
        }
        
        #region Updates

        public override void Update(GameTime gameTime)
        {
            // The shift must come before GetState, or Current and Previous would hold the same
            // snapshot and no edge could be detected.
            PreviousGamePads = CurrentGamePads;
            PreviousMouse = CurrentMouse;
            PreviousKeyboard = CurrentKeyboard;
            PreviousTouches = CurrentTouches;

            GetState();

            UpdateStandardInput();

            base.Update(gameTime);
        }

        /// <summary>
        /// Each overload writes only on a transition. A source that has not changed leaves the
        /// button as it is, so several sources can feed one button.
        /// </summary>
        void SetState(ref AdvancedButtonState ABS, ButtonState Current, ButtonState Previous)
        {
            if (Current == ButtonState.Pressed && Previous == ButtonState.Released)
                ABS = AdvancedButtonState.Pressed;
            if (Current == ButtonState.Released && Previous == ButtonState.Pressed)
                ABS = AdvancedButtonState.Released;
        }
        void SetState(ref AdvancedButtonState ABS, bool Current, bool Previous)
        {
            if (Current == true && Previous == false)
                ABS = AdvancedButtonState.Pressed;
            if (Current == false && Previous == true)
                ABS = AdvancedButtonState.Released;
        }
        void SetState(ref AdvancedButtonState ABS, KeyboardState Current, KeyboardState Previous, Keys key)
        {
            if (Current.IsKeyDown(key) && Previous.IsKeyUp(key))
                ABS = AdvancedButtonState.Pressed;
            if (Current.IsKeyUp(key) && Previous.IsKeyDown(key))
                ABS = AdvancedButtonState.Released;
        }
        /// <summary>
        /// A point moving into Region gives Pressed, and moving out gives Released. For example, a
        /// new touch at (50,50) inside Region, with a previous position of (-10000,-10000), gives
        /// Pressed. When the touch lifts, the current position becomes (-10000,-10000) and the
        /// result is Released.
        /// </summary>
        void SetState(ref AdvancedButtonState ABS, Point TouchLocation, Point LastTouchLocation, Rectangle Region)
        {
            if (Region.Contains(TouchLocation) && !Region.Contains(LastTouchLocation))
                ABS = AdvancedButtonState.Pressed;
            if (!Region.Contains(TouchLocation) && Region.Contains(LastTouchLocation))
                ABS = AdvancedButtonState.Released;
        }

        /// <summary>
        /// Promotes one-frame edges to steady states and leaves Down and Up unchanged.
        /// </summary>
        void updateState(ref AdvancedButtonState ABS)
        {
            if (ABS == AdvancedButtonState.Pressed)
                ABS = AdvancedButtonState.Down;
            if (ABS == AdvancedButtonState.Released)
                ABS = AdvancedButtonState.Up;

        }
        void UpdateStandardInput()
        {
            // The decay runs before any SetState call, so an edge set below stays visible to
            // callers until the next Update decays it.
            updateState(ref ArrowLeft);
            updateState(ref ArrowRight);
            updateState(ref ArrowUp);
            updateState(ref ArrowDown);
            updateState(ref Action1);
            updateState(ref Action2);
            updateState(ref Action3);
            updateState(ref ActionPause);
            updateState(ref ButtonYes);
            updateState(ref ButtonNo);
            updateState(ref ButtonBack);

            // Sources are applied in order, and the last transition written in a frame wins. If
            // one mapped source is released while another is still held, the button reads Released
            // for that frame. It then decays to Up even though the other source is held.
            SetState(ref ArrowLeft, CurrentGamePads[primaryPlayer].DPad.Left, PreviousGamePads[primaryPlayer].DPad.Left);
            SetState(ref ArrowRight, CurrentGamePads[primaryPlayer].DPad.Right, PreviousGamePads[primaryPlayer].DPad.Right);
            SetState(ref ArrowUp, CurrentGamePads[primaryPlayer].DPad.Up, PreviousGamePads[primaryPlayer].DPad.Up);
            SetState(ref ArrowDown, CurrentGamePads[primaryPlayer].DPad.Down, PreviousGamePads[primaryPlayer].DPad.Down);

            // A stick counts as a held arrow only past 0.9 on that axis. For example, X at -0.95
            // holds ArrowLeft, while X at -0.5 holds nothing. Both sticks and the D-pad feed the
            // same arrows.
            SetState(ref ArrowLeft, CurrentGamePads[primaryPlayer].ThumbSticks.Right.X < -.9f, PreviousGamePads[primaryPlayer].ThumbSticks.Right.X < -.9f);
            SetState(ref ArrowRight, CurrentGamePads[primaryPlayer].ThumbSticks.Right.X > .9f, PreviousGamePads[primaryPlayer].ThumbSticks.Right.X > .9f);
            SetState(ref ArrowUp, CurrentGamePads[primaryPlayer].ThumbSticks.Right.Y > .9f, PreviousGamePads[primaryPlayer].ThumbSticks.Right.Y > .9f);
            SetState(ref ArrowDown, CurrentGamePads[primaryPlayer].ThumbSticks.Right.Y < -.9f, PreviousGamePads[primaryPlayer].ThumbSticks.Right.Y < -.9f);

            SetState(ref ArrowLeft, CurrentGamePads[primaryPlayer].ThumbSticks.Left.X < -.9f, PreviousGamePads[primaryPlayer].ThumbSticks.Left.X < -.9f);
            SetState(ref ArrowRight, CurrentGamePads[primaryPlayer].ThumbSticks.Left.X > .9f, PreviousGamePads[primaryPlayer].ThumbSticks.Left.X > .9f);
            SetState(ref ArrowUp, CurrentGamePads[primaryPlayer].ThumbSticks.Left.Y > .9f, PreviousGamePads[primaryPlayer].ThumbSticks.Left.Y > .9f);
            SetState(ref ArrowDown, CurrentGamePads[primaryPlayer].ThumbSticks.Left.Y < -.9f, PreviousGamePads[primaryPlayer].ThumbSticks.Left.Y < -.9f);

            SetState(ref Action1, CurrentGamePads[primaryPlayer].Buttons.A, PreviousGamePads[primaryPlayer].Buttons.A);
            SetState(ref Action2, CurrentGamePads[primaryPlayer].Buttons.B, PreviousGamePads[primaryPlayer].Buttons.B);
            SetState(ref Action3, CurrentGamePads[primaryPlayer].Buttons.X, PreviousGamePads[primaryPlayer].Buttons.X);
            // The Y button is also wired to Action3, next to X.
            SetState(ref Action3, CurrentGamePads[primaryPlayer].Buttons.Y, PreviousGamePads[primaryPlayer].Buttons.Y);
            SetState(ref ActionPause, CurrentGamePads[primaryPlayer].Buttons.Start, PreviousGamePads[primaryPlayer].Buttons.Start);

            // A and B feed both the action buttons and Yes/No. Start also counts as Yes, and Back
            // counts as No.
            SetState(ref ButtonYes, CurrentGamePads[primaryPlayer].Buttons.A, PreviousGamePads[primaryPlayer].Buttons.A);
            SetState(ref ButtonNo, CurrentGamePads[primaryPlayer].Buttons.B, PreviousGamePads[primaryPlayer].Buttons.B);

            SetState(ref ButtonYes, CurrentGamePads[primaryPlayer].Buttons.Start, PreviousGamePads[primaryPlayer].Buttons.Start);
            SetState(ref ButtonNo, CurrentGamePads[primaryPlayer].Buttons.Back, PreviousGamePads[primaryPlayer].Buttons.Back);

            SetState(ref ButtonBack, CurrentGamePads[primaryPlayer].Buttons.Back, PreviousGamePads[primaryPlayer].Buttons.Back);

            // Arrow keys, the numeric keypad and WASD all drive the four arrows.
            SetState(ref ArrowLeft, CurrentKeyboard, PreviousKeyboard, Keys.Left);
            SetState(ref ArrowRight, CurrentKeyboard, PreviousKeyboard, Keys.Right);
            SetState(ref ArrowUp, CurrentKeyboard, PreviousKeyboard, Keys.Up);
            SetState(ref ArrowDown, CurrentKeyboard, PreviousKeyboard, Keys.Down);

            SetState(ref ArrowLeft, CurrentKeyboard, PreviousKeyboard, Keys.NumPad4);
            SetState(ref ArrowRight, CurrentKeyboard, PreviousKeyboard, Keys.NumPad6);
            SetState(ref ArrowUp, CurrentKeyboard, PreviousKeyboard, Keys.NumPad8);
            SetState(ref ArrowDown, CurrentKeyboard, PreviousKeyboard, Keys.NumPad2);

            SetState(ref ArrowLeft, CurrentKeyboard, PreviousKeyboard, Keys.A);
            SetState(ref ArrowRight, CurrentKeyboard, PreviousKeyboard, Keys.D);
            SetState(ref ArrowUp, CurrentKeyboard, PreviousKeyboard, Keys.W);
            SetState(ref ArrowDown, CurrentKeyboard, PreviousKeyboard, Keys.S);

            SetState(ref Action1, CurrentKeyboard, PreviousKeyboard, Keys.Z);
            SetState(ref Action2, CurrentKeyboard, PreviousKeyboard, Keys.X);
            SetState(ref Action3, CurrentKeyboard, PreviousKeyboard, Keys.C);
            SetState(ref ActionPause, CurrentKeyboard, PreviousKeyboard, Keys.Q);
            SetState(ref ActionPause, CurrentKeyboard, PreviousKeyboard, Keys.P);

            SetState(ref Action1, CurrentKeyboard, PreviousKeyboard, Keys.LeftControl);
            SetState(ref Action2, CurrentKeyboard, PreviousKeyboard, Keys.LeftAlt);
            SetState(ref Action3, CurrentKeyboard, PreviousKeyboard, Keys.LeftShift);
            SetState(ref ActionPause, CurrentKeyboard, PreviousKeyboard, Keys.Tab);

            SetState(ref Action1, CurrentKeyboard, PreviousKeyboard, Keys.RightControl);
            SetState(ref Action2, CurrentKeyboard, PreviousKeyboard, Keys.RightAlt);
            SetState(ref Action3, CurrentKeyboard, PreviousKeyboard, Keys.RightShift);
            SetState(ref ActionPause, CurrentKeyboard, PreviousKeyboard, Keys.Pause);

            // Z and X double as Yes and No, matching the gamepad's A and B.
            SetState(ref ButtonYes, CurrentKeyboard, PreviousKeyboard, Keys.Z);
            SetState(ref ButtonNo, CurrentKeyboard, PreviousKeyboard, Keys.X);

            SetState(ref ButtonYes, CurrentKeyboard, PreviousKeyboard, Keys.Y);
            SetState(ref ButtonNo, CurrentKeyboard, PreviousKeyboard, Keys.N);
            SetState(ref ButtonYes, CurrentKeyboard, PreviousKeyboard, Keys.Enter);
            SetState(ref ButtonNo, CurrentKeyboard, PreviousKeyboard, Keys.Escape);
            // Escape raises both No and Back.
            SetState(ref ButtonBack, CurrentKeyboard, PreviousKeyboard, Keys.Escape);
            SetState(ref ButtonBack, CurrentKeyboard, PreviousKeyboard, Keys.Back);

            // Each current touch is paired with the previous-frame touch that has the same Id.
            foreach (TouchLocation curTouch in CurrentTouches)
            {
                // This default stands for a touch with no previous record. Its far-off-screen
                // position lies outside every zone, so a new touch inside a zone reads as a press.
                TouchLocation PreTouch = new TouchLocation(curTouch.Id, TouchLocationState.Released, new Vector2(-10000, -10000));
                foreach (TouchLocation preTouch in PreviousTouches)
                {
                    if (preTouch.Id == curTouch.Id)
                    {
                        PreTouch = preTouch;
                        break;
                    }
                }
                Point CurPos = new Point(-10000, -10000);
                Point PrePos = new Point(-10000, -10000);

                // Only touches that are Pressed or Moved have a real position. A Released touch
                // keeps the off-screen point, which makes lifting a finger inside a zone produce
                // Released.
                if (curTouch.State == TouchLocationState.Moved || curTouch.State == TouchLocationState.Pressed)
                    CurPos = new Point((int)curTouch.Position.X, (int)curTouch.Position.Y);
                if (PreTouch.State == TouchLocationState.Moved || PreTouch.State == TouchLocationState.Pressed)
                    PrePos = new Point((int)PreTouch.Position.X, (int)PreTouch.Position.Y);

                switch (PhoneInputState)
                {
                    // With no on-screen controls, the whole screen acts as one button. A tap
                    // raises all three actions plus Yes and No at once.
                    case PhoneInputState.PhoneControlNone:
                        SetState(ref Action1, CurPos, PrePos, StaticGame.ScreenSize);
                        SetState(ref Action2, CurPos, PrePos, StaticGame.ScreenSize);
                        SetState(ref Action3, CurPos, PrePos, StaticGame.ScreenSize);

                        SetState(ref ButtonYes, CurPos, PrePos, StaticGame.ScreenSize);
                        SetState(ref ButtonNo, CurPos, PrePos, StaticGame.ScreenSize);
                        break;
                    default:
                        // The arrow pad is cut into thirds. Left and right are vertical strips,
                        // and up and down are horizontal strips. For a 150x150 ArrowZone at
                        // (0,330): left covers x 0-49, right starts at x 100, up covers y 330-379,
                        // and down starts at y 430. A corner point such as (10,340) falls in both
                        // left and up, giving a diagonal.
                        SetState(ref ArrowLeft, CurPos, PrePos, new Rectangle(ArrowZone.X, ArrowZone.Y, ArrowZone.Width / 3, ArrowZone.Height));
                        SetState(ref ArrowRight, CurPos, PrePos, new Rectangle(ArrowZone.X + 2 * ArrowZone.Width / 3, ArrowZone.Y, ArrowZone.Width / 3, ArrowZone.Height));
                        SetState(ref ArrowUp, CurPos, PrePos, new Rectangle(ArrowZone.X, ArrowZone.Y, ArrowZone.Width, ArrowZone.Height / 3));
                        SetState(ref ArrowDown, CurPos, PrePos, new Rectangle(ArrowZone.X, ArrowZone.Y + 2 * ArrowZone.Height / 3, ArrowZone.Width, ArrowZone.Height / 3));

                        // Each action region is a square whose side is 40% of ActionZone's width,
                        // and its vertical offset is taken from ArrowZone.Y. For a width of 200
                        // the squares are 80x80: Action1 starts at X+60 and Y+7, Action2 at X+20,
                        // and Action3 at X+100, with the last two 42% of ActionZone's height down.
                        SetState(ref Action1, CurPos, PrePos, new Rectangle(ActionZone.X + (int)(ActionZone.Width * .3f), ArrowZone.Y + 7, (int)(ActionZone.Width * .4f), (int)(ActionZone.Width * .4f)));
                        SetState(ref Action2, CurPos, PrePos, new Rectangle(ActionZone.X + ActionZone.Width / 10, ArrowZone.Y + (int)(ActionZone.Height * .42f), (int)(ActionZone.Width * .4f), (int)(ActionZone.Width * .4f)));
                        SetState(ref Action3, CurPos, PrePos, new Rectangle(ActionZone.X + ActionZone.Width / 2, ArrowZone.Y + (int)(ActionZone.Height * .42f), (int)(ActionZone.Width * .4f), (int)(ActionZone.Width * .4f)));

                        SetState(ref ActionPause, CurPos, PrePos, PauseZone);

                        // Yes takes the left Width/2.7, and No starts at Width/1.6 with the same
                        // width. For a width of 270, Yes covers 0-99 and No covers 168-267,
                        // leaving a dead gap in the middle.
                        SetState(ref ButtonYes, CurPos, PrePos, new Rectangle(YesNoZone.X, YesNoZone.Y, (int)(YesNoZone.Width / 2.7f), YesNoZone.Height));
                        SetState(ref ButtonNo, CurPos, PrePos, new Rectangle(YesNoZone.X + (int)(YesNoZone.Width / 1.6f), YesNoZone.Y, (int)(YesNoZone.Width / 2.7f), YesNoZone.Height));
                        break;  
                }
            }
            // Back on gamepad slot 0 raises ButtonBack whatever primaryPlayer is set to.
            SetState(ref ButtonBack, CurrentGamePads[0].Buttons.Back, PreviousGamePads[0].Buttons.Back);
        }

        /// <summary>
        /// These helpers hand out the raw current and previous snapshots for code that needs more
        /// than the logical buttons.
        /// </summary>
        void GetExactKeyboard(out KeyboardState CurrentKeyboard, out KeyboardState PreviousKeyboard)
        {
            CurrentKeyboard = this.CurrentKeyboard;
            PreviousKeyboard = this.PreviousKeyboard;
        }
        void GetExactGamePad(out GamePadState CurrentGamePads, out GamePadState PreviousGamePads)
        {
            CurrentGamePads = this.CurrentGamePads[primaryPlayer];
            PreviousGamePads = this.PreviousGamePads[primaryPlayer];
        }
        void GetExactGamePad(int Gamepad, out GamePadState CurrentGamePads, out GamePadState PreviousGamePads)
        {
            CurrentGamePads = this.CurrentGamePads[Gamepad];
            PreviousGamePads = this.PreviousGamePads[Gamepad];
        }
        void GetExactMouse(out MouseState CurrentMouse, out MouseState PreviousMouse)
        {
            CurrentMouse = this.CurrentMouse;
            PreviousMouse = this.PreviousMouse;
        }
        void GetExactTouch(out TouchCollection CurrentTouches, out TouchCollection PreviousTouches)
        {
            CurrentTouches = this.CurrentTouches;
            PreviousTouches = this.PreviousTouches;
        }
        #endregion

        #region Draw
        public void PhoneDraw()
        {
        }
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            // The zones are rebuilt here on every frame, before drawing, so the next Update
            // hit-tests the layout that was actually shown.
            Rectangle ss = StaticGame.ScreenSize;

            switch (PhoneInputState)
            {
                case PhoneInputState.PhoneControlNone:
                    // Empty zones give zero-size destination rectangles, so the draw calls below
                    // show nothing.
                    ArrowZone = ActionZone = YesNoZone = PauseZone = Rectangle.Empty;
                    break;
                case PhoneInputState.PhoneControlTop:
                    // The zones take each texture's own size and are anchored to the screen
                    // rectangle's corners or centre, so moving the screen origin moves them too.
                    ArrowZone = new Rectangle(ss.X, ss.Y, ArrowButton.Width, ArrowButton.Height);
                    ActionZone = new Rectangle(ss.X + ss.Width - ActionButton.Width, ss.Y, ActionButton.Width, ActionButton.Height);
                    YesNoZone = Rectangle.Empty;
                    PauseZone = new Rectangle(ss.X + (ss.Width - PauseButton.Width) / 2, ss.Y, PauseButton.Width, PauseButton.Height);
                    break;
                case PhoneInputState.PhoneControlBottom:
                    ArrowZone = new Rectangle(ss.X, ss.Y + ss.Height - ArrowButton.Height, ArrowButton.Width, ArrowButton.Height);
                    ActionZone = new Rectangle(ss.X + ss.Width - ActionButton.Width, ss.Y + ss.Height - ActionButton.Height, ActionButton.Width, ActionButton.Height);
                    YesNoZone = Rectangle.Empty;
                    PauseZone = new Rectangle(ss.X + (ss.Width - PauseButton.Width) / 2, ss.Y + ss.Height - PauseButton.Height, PauseButton.Width, PauseButton.Height);
                    break;
                case PhoneInputState.PhoneControlYesNo:
                    ArrowZone = Rectangle.Empty;
                    ActionZone = Rectangle.Empty;
                    // The yes/no panel is centred both horizontally and vertically.
                    YesNoZone = new Rectangle(ss.X + (ss.Width - YesNoButton.Width) / 2, ss.Y + (ss.Height - YesNoButton.Height) / 2, YesNoButton.Width, YesNoButton.Height);
                    PauseZone = Rectangle.Empty;
                    break;
                case PhoneInputState.PhoneControlPauseTop:
                    ArrowZone = Rectangle.Empty;
                    ActionZone = Rectangle.Empty;
                    YesNoZone = Rectangle.Empty;
                    PauseZone = new Rectangle(ss.X + (ss.Width - PauseButton.Width) / 2, ss.Y, PauseButton.Width, PauseButton.Height);
                    break;
                case PhoneInputState.PhoneControlPauseBottom:
                    ArrowZone = Rectangle.Empty;
                    ActionZone = Rectangle.Empty;
                    YesNoZone = Rectangle.Empty;
                    PauseZone = new Rectangle(ss.X + (ss.Width - PauseButton.Width) / 2, ss.Y + ss.Height - PauseButton.Height, PauseButton.Width, PauseButton.Height);
                    break;
            }

            // Draws into the shared StaticGame.SpriteBatch without calling Begin or End here. All
            // four textures are drawn every frame, and the zone decides where each one appears.
            SpriteBatch SB = StaticGame.SpriteBatch;
            SB.Draw(ArrowButton, ArrowZone, Color.White);
            SB.Draw(ActionButton, ActionZone, Color.White);
            SB.Draw(YesNoButton, YesNoZone, Color.White);
            SB.Draw(PauseButton, PauseZone, Color.White);

            
        }

        #endregion
    }
}
