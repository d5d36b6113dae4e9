/*
 * Draws text from a bitmap font sheet with one cell per character. The constructor loads the sheet
 * through the ContentManager. Draw lowercases each character, finds its cell from the character
 * code, draws it and then advances the pen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure {
    public class TextRenderer {
        #region Constants

        private static string SPRITE = "Graphics/font";
        public static int CHARACTER_WIDTH = 5;
        public static int CHARACTER_HEIGHT = 6;
        public static int INTER_CHARACTER_WIDTH = 1;

        #endregion
        #region Fields

        private Texture2D sprite;

        #endregion
        #region Initialization

        public TextRenderer(ContentManager content) {
            sprite = content.Load<Texture2D>(SPRITE);
        }

        #endregion
        #region Drawing Text

        public void Draw(SpriteBatch spriteBatch, Vector2 position, Color color, string text) {
            Draw(spriteBatch, position, color, text, 1.0f);
        }
        /// <summary>
        /// Cells are CHARACTER_WIDTH by CHARACTER_HEIGHT with a one-pixel gap, so columns step by 6
        /// and rows by 7. Row 0 holds '!' to '/', row 1 '0' to '?', row 2 'a' to 'z' and row 3 '['
        /// to '`'. For 'c', column 99 - 97 = 2 gives x 12 and row 2 gives y 14. Characters outside
        /// these ranges, such as a space, draw nothing but still advance the pen. A null text
        /// throws on text.Length.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Vector2 position, Color color, string text, float scale) {
            for (int i = 0; i < text.Length; ++i) {
                char glyph = text[i];

                // Convert to lowercase
                glyph = Char.ToLower(glyph);

                // Grab the apporopriate sprite
                if (glyph >= '!' && glyph <= '/') {
                    spriteBatch.Draw(sprite, position, new Rectangle((glyph - 33) * (CHARACTER_WIDTH + 1), 0, CHARACTER_WIDTH, CHARACTER_HEIGHT), color,
                        0, Vector2.Zero, new Vector2(scale, scale), SpriteEffects.None, 0);
                }
                if (glyph >= '0' && glyph <= '?') {
                    spriteBatch.Draw(sprite, position, new Rectangle((glyph - 48) * (CHARACTER_WIDTH + 1), CHARACTER_HEIGHT + 1, CHARACTER_WIDTH, CHARACTER_HEIGHT), color,
                        0, Vector2.Zero, new Vector2(scale, scale), SpriteEffects.None, 0);
                }
                else if (glyph >= 'a' && glyph <= 'z') {
                    spriteBatch.Draw(sprite, position, new Rectangle((glyph - 97) * (CHARACTER_WIDTH + 1), (CHARACTER_HEIGHT + 1) * 2, CHARACTER_WIDTH, CHARACTER_HEIGHT), color,
                        0, Vector2.Zero, new Vector2(scale, scale), SpriteEffects.None, 0);
                }
                else if (glyph >= '[' && glyph <= '`') {
                    spriteBatch.Draw(sprite, position, new Rectangle((glyph - 91) * (CHARACTER_WIDTH + 1), (CHARACTER_HEIGHT + 1) * 3, CHARACTER_WIDTH, CHARACTER_HEIGHT), color,
                        0, Vector2.Zero, new Vector2(scale, scale), SpriteEffects.None, 0);
                }

                // Shift Right by one spaces for the next character
                position.X += (CHARACTER_WIDTH + 1) * scale;
            }
        }

        #endregion
    }
}
