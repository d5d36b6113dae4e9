/*
 * A button whose bounds are sized from its text. The constructor starts with a zero-size rectangle
 * at the given position, then UpdateBounds computes the width and height from the text renderer's
 * character metrics. Draw runs the base button draw first, then draws the text at the bounds'
 * top-left corner in the current colour.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class TextButton : Button
    {
        private string message;
        private Color textColor;

        public TextButton(Game game, Vector2 position, string message) :
            base(game, new BoundingRectangle(position.X, position.Y, 0f, 0f))
        {
            this.message = message;
            textColor = Color.White;
            UpdateBounds();
        }

        /// <summary>
        /// Width is n characters plus n-1 gaps, so "Start" takes 5 character widths plus 4 gaps. An
        /// empty message gives a width of minus one gap.
        /// </summary>
        public void UpdateBounds()
        {
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y,
                TextRenderer.CHARACTER_WIDTH * message.Length +
                TextRenderer.INTER_CHARACTER_WIDTH * (message.Length - 1),
                TextRenderer.CHARACTER_HEIGHT);
        }

        public string Message
        {
            get { return message; }
            // Setting Message does not resize the button; call UpdateBounds afterwards, or the
            // bounds keep the old text's width.
            set { message = value; }
        }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            Game.TextRenderer.Draw(spriteBatch, Bounds.Min, textColor, message);
        }
    }
}
