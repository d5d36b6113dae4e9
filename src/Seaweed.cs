using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
namespace WagonAdventure
{
    /// <summary>
    /// Seaweed that is mostly transparent except for seaweed pixels;
    /// flips randomly; appears in the back layer.
    /// </summary>
    class Seaweed : BackgroundObject
    {
        /// <summary>
        /// Seaweed sprite.
        /// </summary>
        public const string SPRITE_A = "Graphics/seaweeda";

        /// <summary>
        /// Seaweed sprite.
        /// </summary>
        public const string SPRITE_B = "Graphics/seaweedb";

        /// <summary>
        /// Seaweed sprite.
        /// </summary>
        public const string SPRITE_C = "Graphics/seaweedc";

        /// <summary>
        /// Seaweed sprite.
        /// </summary>
        public const string SPRITE_D = "Graphics/seaweedd";

        /// <summary>
        /// Seaweed sprite.
        /// </summary>
        public const string SPRITE_E = "Graphics/seaweede";

        /// <summary>
        /// Create a seaweed bush.
        /// </summary>
        /// <param name="scene">scene playing the bush</param>
        /// <param name="position">position of the bush</param>
        public Seaweed(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.BACK)
        {
            ScrollWithScene = true;
            // random type of seaweed
            switch (Game.Random.Next(5))
            {
                case 0: Sprite = Game.Content.Load<Texture2D>(SPRITE_A); break;
                case 1: Sprite = Game.Content.Load<Texture2D>(SPRITE_B); break;
                case 2: Sprite = Game.Content.Load<Texture2D>(SPRITE_C); break;
                case 3: Sprite = Game.Content.Load<Texture2D>(SPRITE_D); break;
                default: Sprite = Game.Content.Load<Texture2D>(SPRITE_E); break;
            }
            // use the actual sprite size
            Bounds = new BoundingRectangle(
                Bounds.X,
                Bounds.Y,
                Sprite.Width,
                Sprite.Height
                );
            // Next(2) gives 0 or 1, so flipping happens half the time.
            FlipHorizontally = Game.Random.Next(2) == 1;
        }

    } // end of class Seaweed
} // end of namespace WagonAdventure
