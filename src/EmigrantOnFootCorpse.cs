/*
 * Leaves a dead emigrant's body in the middle background layer, scrolling with the scene. Drawing
 * goes through an EmigrantOnFootCorpseRenderer, which receives the faceNum stored at construction
 * along with the corner of Bounds.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// Corpse of the emigrant when they are on foot
    /// </summary>
    public class EmigrantOnFootCorpse : TemporaryObject
    {
        private EmigrantOnFootCorpseRenderer renderer;

        private int faceNum;

        public EmigrantOnFootCorpse(ActionScene scene, Vector2 position, int faceNum)
            :
            base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.MIDDLE
            )
        {
            ScrollWithScene = true;
            this.faceNum = faceNum;

            renderer = new EmigrantOnFootCorpseRenderer(Game.Content);

            // A 7 by 3 box replaces the one-pixel size that came from SingleWhitePixel.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, 7, 3);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draws through the renderer at the minimum corner of Bounds instead of using the base
            // sprite.
            renderer.Draw(spriteBatch, Bounds.Min, faceNum);
        }
    }
}
