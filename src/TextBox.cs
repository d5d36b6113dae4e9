/*
 * A menu item that holds a changeable message and draws it inside its bounds as word-wrapped white
 * text. Draw splits the message on single spaces and lays the words out left to right. It starts a
 * new line when the next word would cross the right edge, or after a word ends in a newline.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class TextBox : MenuItem
    {
        private string message;

        public TextBox(Game game, BoundingRectangle bounds, string message) :
            base(game, bounds)
        {
            this.message = message;
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            Vector2 position = Bounds.Min;
            string[] parts = message.Split(' ');
            foreach (string s in parts)
            {
                // Each character advances X by CHARACTER_WIDTH + INTER_CHARACTER_WIDTH. If the
                // whole word would end past Bounds.Max.X, it starts one line lower at the left
                // edge instead.
                if (position.X + s.Length * (TextRenderer.CHARACTER_WIDTH +
                    TextRenderer.INTER_CHARACTER_WIDTH) > Bounds.Max.X)
                {
                    position.X = Bounds.X;
                    position.Y += TextRenderer.CHARACTER_HEIGHT + 1;
                }
                Game.TextRenderer.Draw(spriteBatch, position, Color.White, s);
                // A word ending in "\n", such as "12\n" from a "Day 12\n " prefix, ends its line
                // and moves down two line heights, leaving a blank line.
                if (s.EndsWith("\n"))
                {
                    position.X = Bounds.X;
                    position.Y += (TextRenderer.CHARACTER_HEIGHT + 1) * 2;
                }
                else
                {
                    // The extra character accounts for the space removed by Split; with a
                    // per-character step of 6, a 5-letter word moves X on by 36.
                    position.X += (s.Length + 1) * (TextRenderer.CHARACTER_WIDTH +
                        TextRenderer.INTER_CHARACTER_WIDTH);
                }
            }
        }
    }
}
