/*
 * A seated emigrant in the middle background layer, with 3 by 5 bounds, drawn by a
 * SittingEmigrantRenderer at its top-left corner with the chosen face number.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class RelaxingEmigrant : BackgroundObject
    {
        private int faceNumber;
        private bool faceRight;

        private SittingEmigrantRenderer renderer;

        public RelaxingEmigrant(ActionScene scene, Vector2 position, int faceNumber, bool faceRight)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.MIDDLE)
        {
            this.faceNumber = faceNumber;
            this.renderer = new SittingEmigrantRenderer(Game.Content);
            this.faceRight = faceRight;
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, 3.0f, 5.0f);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The renderer's last argument gets !faceRight, so a figure facing left passes true.
            renderer.Draw(spriteBatch, Bounds.Min, faceNumber, Color.White, !faceRight);
        }
    }
}
