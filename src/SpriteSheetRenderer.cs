/*
 * Draws single frames from a horizontal strip sprite sheet. All frames share one width and height
 * and sit side by side from x = 0, separated by 1-pixel gaps. The shorter Draw overloads each add
 * one default and call the next: white tint, no horizontal flip, no vertical flip. All drawing
 * happens in the full overload.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class SpriteSheetRenderer
    {
        private Texture2D sprite;
        private int spriteWidth;
        private int spriteHeight;
        
        // Separation spacing between images in a sprite sheet is 1 pixel.
        public SpriteSheetRenderer(ContentManager content, String spritePath, int spriteWidth, int spriteHeight)
        {
            sprite = content.Load<Texture2D>(spritePath);
            this.spriteWidth = spriteWidth;
            this.spriteHeight = spriteHeight;
        }

        /// <summary>
        /// Uses an already loaded texture instead of loading one by path.
        /// </summary>
        public SpriteSheetRenderer(ContentManager content, Texture2D sprite, int spriteWidth, int spriteHeight)
        {
            this.sprite = sprite;
            this.spriteWidth = spriteWidth;
            this.spriteHeight = spriteHeight;
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position, int number)
        {
            Draw(spriteBatch, position, number, Color.White);
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position, int number, Color tint)
        {
            Draw(spriteBatch, position, number, tint, false);
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position, int number, Color tint, bool flipHorizontally)
        {
            Draw(spriteBatch, position, number, tint, flipHorizontally, false);
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position, int number, Color tint, bool flipHorizontally, bool flipVertically)
        {
            SpriteEffects effects = SpriteEffects.None;
            if (flipHorizontally)
            {
                effects |= SpriteEffects.FlipHorizontally;
            }
            if (flipVertically)
            {
                effects |= SpriteEffects.FlipVertically;
            }
            // Frame n starts at n × (width + 1). For example, with width 3, frame 2 starts at x =
            // 8, skipping the gaps at x = 3 and x = 7.
            Rectangle rectangle = new Rectangle(number * (spriteWidth + 1), 0, spriteWidth, spriteHeight);
            // Drawn at scale 1 with a zero origin. The flips mirror the frame within its own
            // rectangle.
            spriteBatch.Draw(sprite, position, rectangle, tint, 0, Vector2.Zero, new Vector2(1, 1), effects, 0);
        }
    }
}
