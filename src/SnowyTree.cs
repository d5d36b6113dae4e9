/*
 * A background object that scrolls with the scene and shows one of three snowy tree sprites at
 * random, mirrored half of the time.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    internal class SnowyTree : BackgroundObject {

        public const string SPRITE_A = "Graphics/snowytreea";
        public const string SPRITE_B = "Graphics/snowytreeb";
        public const string SPRITE_C = "Graphics/snowytreec";

        /// <summary>
        /// The base gets the single white pixel, and the real sprite is chosen afterwards.
        /// </summary>
        public SnowyTree(ActionScene scene, Vector2 position) : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.BACK) {

            ScrollWithScene = true;

            // Next(3) yields 0, 1 or 2, so each sprite has a one-in-three chance. The default
            // branch covers 2.
            switch (Game.Random.Next(3)) {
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

            // Bounds take the chosen sprite's width and height, keeping the existing position.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
            // Next(2)==1 mirrors half of the trees.
            FlipHorizontally = Game.Random.Next(2)==1;

        }

    }
}
