/*
 * A gray streak in the back background layer that scrolls with the scene, using the single white
 * pixel sprite with 15 by 1 bounds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class WindLine : BackgroundObject
    {
        public const int WIDTH = 15;

        public WindLine(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.BACK)
        {
            ScrollWithScene = true;
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, WIDTH, 1);
            Tint = Color.Gray;
        }
    }
}
