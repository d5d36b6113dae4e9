/*
 * Scrolling background decoration that shows one of three grass sprites chosen at random and is
 * mirrored on a coin flip. The base is built with a one-pixel placeholder, so the bounds are
 * resized to the chosen sprite while the position is kept.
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
    class Grass : BackgroundObject
    {
        public const string SPRITE_A = "Graphics/grassa";

        public const string SPRITE_B = "Graphics/grassb";

        public const string SPRITE_C = "Graphics/grassc";

        public Grass(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.MIDDLE)
        {
            ScrollWithScene = true;
            // Next(3) gives 0, 1 or 2, so the default branch takes only 2.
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
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
            FlipHorizontally = Game.Random.Next(2) == 1;
        }
    }
}
