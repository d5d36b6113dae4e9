using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
namespace WagonAdventure
{
    /// <summary>
    /// Palm tree that is mostly transparent except for palm pixels;
    /// flips randomly; appears in the back layer.
    /// </summary>
    class PalmTree : BackgroundObject
    {
        /// <summary>
        /// Palm tree sprite.
        /// </summary>
        public const string SPRITE_A = "Graphics/palmtreea";

        /// <summary>
        /// Palm tree sprite.
        /// </summary>
        public const string SPRITE_B = "Graphics/palmtreeb";

        /// <summary>
        /// Palm tree sprite.
        /// </summary>
        public const string SPRITE_C = "Graphics/palmtreec";

        /// <summary>
        /// Create a palm tree.
        /// </summary>
        /// <param name="scene">scene playing the tree</param>
        /// <param name="position">position of the tree</param>
        public PalmTree(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.BACK)
        {
            ScrollWithScene = true;
            // random type of palm tree
            switch (Game.Random.Next(3))
            {
                case 0: Sprite = Game.Content.Load<Texture2D>(SPRITE_A); break;
                case 1: Sprite = Game.Content.Load<Texture2D>(SPRITE_B); break;
                default: Sprite = Game.Content.Load<Texture2D>(SPRITE_C); break;
            }
            // use the actual sprite size
            Bounds = new BoundingRectangle(
                Bounds.X,
                Bounds.Y,
                Sprite.Width,
                Sprite.Height
                );
            FlipHorizontally = Game.Random.Next(2) == 1;
        }

    } // end of class PalmTree
} // end of namespace WagonAdventure
