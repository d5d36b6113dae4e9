/*
 * Defines a button sized to one face image that draws the base button and then face number
 * faceNumber on top of it, using its own FaceRenderer.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class FaceButton : Button
    {
        private FaceRenderer renderer;
 
        private int faceNumber;      

        public FaceButton(Game game, Vector2 position, int faceNumber)
            : base(game, new BoundingRectangle(position.X, position.Y, FaceRenderer.WIDTH, FaceRenderer.HEIGHT))
        {
            this.faceNumber = faceNumber;

            this.renderer = new FaceRenderer(this.Game.Content);
        }

        public int FaceNumber
        {
            get
            {
                return this.faceNumber;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The base draws first so the face renders over it.
            base.Draw(spriteBatch);

            renderer.Draw(spriteBatch, this.Bounds.Min, this.faceNumber);
        }
    }
}
