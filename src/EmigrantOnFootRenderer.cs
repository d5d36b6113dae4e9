/*
 * Loads the on-foot emigrant sprite sheet, with cells 3 wide and 7 high, through the
 * SpriteSheetRenderer base. It also decides whether to mirror the sprite for a given facing
 * direction.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    public class EmigrantOnFootRenderer : SpriteSheetRenderer
    {
        public const string SPRITE = "Graphics/emigrantonfoot";

        public const int WIDTH = 3;

        public const int HEIGHT = 7;

        public const int GUN_Y_OFFSET = 2;

        public EmigrantOnFootRenderer(ContentManager content)
            : base(content, EmigrantOnFootRenderer.SPRITE, EmigrantOnFootRenderer.WIDTH, EmigrantOnFootRenderer.HEIGHT)
        {
        }

        public static bool FlipHorizontally(Vector2 facingDirection)
        {
            // When the vertical part dominates (ties count as vertical), mirrors for positive Y;
            // otherwise mirrors for negative X. Examples: (1,1) mirrors, (-2,1) mirrors, (2,-1)
            // does not.
            return (Math.Abs(facingDirection.Y) >= Math.Abs(facingDirection.X) && facingDirection.Y > 0) || (Math.Abs(facingDirection.Y) < Math.Abs(facingDirection.X) && facingDirection.X < 0);
        }
    }
}
