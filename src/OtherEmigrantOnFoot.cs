/*
 * Background figure of another emigrant on foot, drawn by an EmigrantOnFootRenderer with a stored
 * face number instead of by its own sprite.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class OtherEmigrantOnFoot : BackgroundObject
    {
        private int faceNumber;
        private EmigrantOnFootRenderer renderer;

        public OtherEmigrantOnFoot(ActionScene scene, Vector2 position, int faceNumber)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.MIDDLE)
        {
            this.faceNumber = faceNumber;
            this.renderer = new EmigrantOnFootRenderer(this.Game.Content);
            // The base got a one-pixel texture, so the bounds are set here to the 3 by 7 figure
            // size the renderer draws at Bounds.Min.
            this.Bounds = new BoundingRectangle(this.Bounds.X, this.Bounds.Y, 3f, 7f);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            this.renderer.Draw(spriteBatch, this.Bounds.Min, this.faceNumber);
        }
    }
}
