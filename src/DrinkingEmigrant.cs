/*
 * A seated background figure drawn with the shared seated-emigrant renderer, holding a jug. The
 * renderer draws the body mirrored when the figure faces left. The jug is drawn separately at the
 * renderer's gun anchor, with its position mirrored by hand for the left-facing case. The object's
 * sprite is only a placeholder pixel, and the real drawing happens in Draw.
 */
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    public class DrinkingEmigrant : BackgroundObject
    {
        public const string JUG_SPRITE = "Graphics/jug";

        private int faceNumber;
        private bool faceRight;
        private SittingEmigrantRenderer renderer;
        private Texture2D jug;

        public DrinkingEmigrant(ActionScene scene, Vector2 position, int faceNumber, bool faceRight) : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.MIDDLE)
        {
            this.faceNumber = faceNumber;
            renderer = new SittingEmigrantRenderer(Game.Content);
            this.faceRight = faceRight;
            // Keeps the position from the base constructor but fixes the size at 3 by 5 units.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, 3, 5);
            jug = Game.Content.Load<Texture2D>(JUG_SPRITE);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The last argument is the mirror flag, so the body is flipped exactly when the figure
            // faces left.
            renderer.Draw(spriteBatch, Bounds.Min, faceNumber, Color.White, !faceRight);
            Vector2 pos;
            if (faceRight)
            {
                pos = Bounds.Min + SittingEmigrantRenderer.GUN_POSITION;
                // Moves the jug up by its height minus one, so its bottom row sits on the gun
                // anchor row. For example, a jug 4 pixels tall is moved up 3 and covers the anchor
                // row and the three rows above it.
                pos += new Vector2(0, 1 - jug.Height);
            }
            else
            {
                // Mirrors the anchor: its X is measured in from the right edge instead of out from
                // the left.
                pos = new Vector2(Bounds.Max.X - SittingEmigrantRenderer.GUN_POSITION.X, Bounds.Min.Y + SittingEmigrantRenderer.GUN_POSITION.Y);
                // Shifting left by the jug's width makes its right edge meet the mirrored anchor.
                // The jug texture itself is drawn unflipped.
                pos += new Vector2(-jug.Width, 1 - jug.Height);
            }
            spriteBatch.Draw(jug, pos, Color.White);
        }
    }
}
