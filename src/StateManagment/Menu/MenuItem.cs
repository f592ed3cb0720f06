/*
 * Draws menu entries as text, at full colour when selected and at half brightness otherwise.
 * MenuItem holds the font, label, draw position, colour and a Target string, and its constructors
 * fill in what is omitted: white colour, a zero position, or the font read from
 * MenuState.MenuFont. MenuScrollBar builds on it with an empty Target, moves a 0..1 value with the
 * left and right arrows while selected, and draws that value as a ten-character bar. Both draw
 * through the game's shared SpriteBatch, which has to be begun before their Draw runs.
 */
using Microsoft.Xna.Framework ;
using Microsoft.Xna.Framework.Graphics ;
using Microsoft.Xna.Framework.Input ;
using GauntletFramework.Input ;

namespace GauntletFramework.StateManagment.Menu
{
    public class MenuItem : DrawableGameComponent
    {
        public SpriteFont Font ;
        public string Text ;
        /// <summary>
        /// Passed straight to DrawString, which treats it as the top-left corner of the text, not
        /// its centre.
        /// </summary>
        public Vector2 Center ;
        /// <summary>
        /// Picks TextColor over DarkTextColor when drawing; every constructor starts it false, and
        /// MenuScrollBar ignores the arrows unless it is true.
        /// </summary>
        public bool selected ;
        public Color TextColor ;
        public string Target ;

        public Color DarkTextColor
        {
            get
            {
                // Halves each RGB channel and keeps alpha, so (200, 100, 50, 255) becomes (100,
                // 50, 25, 255); the byte cast truncates, so 255 becomes 127.
                return new Color((byte)(TextColor.R * 0.5f), (byte)(TextColor.G * 0.5f), (byte)(TextColor.B * 0.5f), TextColor.A);
            }
        }
        public MenuItem ( SpriteFont Font , string Text , string Target , Vector2 Center )
            : base ( StaticGame.Game )
        {
            this.Font = Font ;
            this.Text = Text ;
            this.Center = Center ;
            this.TextColor = Color.White ;
            this.Target = Target;

            selected = false ;
        }
        public MenuItem ( SpriteFont Font , string Text , string Target , Vector2 Center , Color TextColor )
            : base ( StaticGame.Game )
        {
            this.Font = Font ;
            this.Text = Text ;
            this.Center = Center ;
            this.TextColor = TextColor ;
            this.Target = Target;

            selected = false ;
        }
        public MenuItem ( SpriteFont Font , string Text , string Target , Color TextColor )
            : base ( StaticGame.Game )
        {
            this.Font = Font ;
            this.Text = Text ;
            this.Center = Vector2.Zero ;
            this.TextColor = TextColor ;
            this.Target = Target;

            selected = false ;
        }
        public MenuItem ( string Text , string Target , Color TextColor )
            : base ( StaticGame.Game )
        {
            // The font is read from MenuState.MenuFont once, when the item is built, so that font
            // must already be set.
            this.Font = MenuState.MenuFont ;
            this.Text = Text ;
            this.Center = Vector2.Zero ;
            this.TextColor = TextColor ;
            this.Target = Target;

            selected = false ;
        }
        public MenuItem ( string Text , string Target )
            : base ( StaticGame.Game )
        {
            this.Font = MenuState.MenuFont ;
            this.Text = Text ;
            this.Center = Vector2.Zero ;
            this.TextColor = Color.White ;
            this.Target = Target ;

            selected = false ;
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);

            // Casts Game to GNTMainGame to reach the shared SpriteBatch; with any other Game type
            // the cast yields null and the next line throws.
            var Spritebatch = (Game as GNTMainGame).SpriteBatch;

            Color ChoosedColor = DarkTextColor;
            if(selected)
                ChoosedColor = TextColor;

            Spritebatch.DrawString(Font, Text, Center, ChoosedColor);
        }
    }
    public class MenuScrollBar : MenuItem
    {
        public float ScrollValue;
        public MenuScrollBar(SpriteFont Font, string Text, Vector2 Center, float ScrollValue)
            : base(Font, Text, "", Center)
        {
            this.ScrollValue = ScrollValue;
            
        }
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (selected == false)
                return;

            var Input = StaticGame.BasicInput;
            // Each Pressed arrow moves the value by a tenth, so pressing both in the same frame
            // leaves it unchanged.
            if (Input.ArrowLeft == AdvancedButtonState.Pressed)
                ScrollValue -= 0.1f;
            if (Input.ArrowRight == AdvancedButtonState.Pressed)
                ScrollValue += 0.1f;

            // Clamped after both steps so the value stays within 0..1, which keeps the dash count
            // below between 0 and 10.
            if (ScrollValue < 0f)
                ScrollValue = 0f;
            if (ScrollValue > 1f)
                ScrollValue = 1f;
        }
        /// <summary>
        /// Does not call base.Draw, so only the label with its bar is drawn, never the plain label.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            var Spritebatch = (Game as GNTMainGame).SpriteBatch;

            Color ChoosedColor = DarkTextColor;

            // Truncates to whole dashes and pads to ten characters: 0.35 gives 3 dashes and draws
            // as "Label [---       ]".
            string Scroller = new string('-', (int)(ScrollValue * 10));
            Scroller = Scroller.PadRight(10, ' ');
            string Str = Text + " ["+Scroller+"]";

            if (selected)
                ChoosedColor = TextColor;

            Spritebatch.DrawString(Font, Str, Center, ChoosedColor);
        }
    }
}
