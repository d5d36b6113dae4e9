/*
 * Provides a small health pickup drawn as one of three blueberry bush sprites, chosen at random
 * and sometimes mirrored. The base Powerup receives the mini-powerup sound and SingleWhitePixel,
 * and the constructor then swaps in the chosen texture and resizes Bounds to match it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// Blueberry bush, mini health
    /// </summary>
    public class BlueberryBush : Powerup
    {
        public const string SOUND = "Sounds/minipowerup";

        public const string SPRITE_A = "Graphics/blueberrybusha";
        public const string SPRITE_B = "Graphics/blueberrybushb";
        public const string SPRITE_C = "Graphics/blueberrybushc";

        public BlueberryBush(ActionScene scene, Vector2 position)
            :
            base(scene, scene.Game.SingleWhitePixel, position, scene.Game.LoadSound(SOUND))
        {
            // Values 0 and 1 pick the first two sprites, and any other value takes the default
            // arm.
            switch (Game.Random.Next(3))
            {
                case 0:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
                    break;
                case 1:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_B);
                    break;
                default:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_C);
                    break;
            }

            // Keeps the position but takes width and height from the new texture, so the box fits
            // the bush rather than the one-pixel texture.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);

            // Mirrors the bush only when Next(2) returns 1.
            FlipHorizontally = Game.Random.Next(2) == 1;
        }
    }
}
