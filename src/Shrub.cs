/*
 * Places a decorative shrub in the middle background layer, scrolling with the scene. It uses one
 * of three textures chosen at random and is mirrored on a coin flip. The constructor resizes
 * Bounds to the chosen texture, and GoodGrassPlainsScene relies on that when it tests new shrubs
 * for overlap.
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
    /// Decorative shrub in plains or tundra
    /// </summary>
    class Shrub : BackgroundObject
    {
        public const string SPRITE_A = "Graphics/shruba";
        public const string SPRITE_B = "Graphics/shrubb";
        public const string SPRITE_C = "Graphics/shrubc";

        public Shrub(ActionScene scene, Vector2 position)
            :
            base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.MIDDLE
            )
        {
            ScrollWithScene = true;

            // Values 0 and 1 pick sprites A and B, and anything else falls to C.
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

            // Keeps the position but takes width and height from the texture instead of the
            // one-pixel SingleWhitePixel passed to the base.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);

            FlipHorizontally = Game.Random.Next(2) == 1;
        }
    }
}
