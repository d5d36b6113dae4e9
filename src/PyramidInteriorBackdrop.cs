/*
 * Builds and paints a pyramid interior for an action scene. A wall strip of height WALL_HEIGHT is
 * reserved above the play area. That strip is tiled edge to edge with hieroglyph panels, starting
 * at a random horizontal offset. No Update override adds panels later. Draw paints the wall and
 * floor colors before the base class draws the panels.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class PyramidInteriorBackdrop : Backdrop
    {
        public const float WALL_HEIGHT = 23f;

        public PyramidInteriorBackdrop(ActionScene scene)
            : base(scene)
        {
            // The play area starts WALL_HEIGHT below the display top and is that much shorter.
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y + WALL_HEIGHT, Game.DisplayArea.Width, Game.DisplayArea.Height - WALL_HEIGHT);

            BackgroundObject hieroglyphs = new Hieroglyphs(Scene, Vector2.Zero);
            // The first panel is shifted left by a random 0 to Width-1, so the row starts at a
            // random phase. Its bottom rests on the play area's top.
            hieroglyphs.MoveTo(new Vector2(-Game.Random.Next((int)(hieroglyphs.Bounds.Width)), Scene.PlayArea.Y - hieroglyphs.Bounds.Height));
            Scene.BackgroundObjects.Add(hieroglyphs);
            float x;
            // Tiling starts at the first panel's right edge and stops once x reaches the display's
            // right edge.
            for (x = hieroglyphs.Bounds.Max.X; x < Game.DisplayArea.Max.X; x++)
            {
                BackgroundObject hieroglyph = new Hieroglyphs(Scene, Vector2.Zero);
                hieroglyph.MoveTo(new Vector2(x, Scene.PlayArea.Y - hieroglyphs.Bounds.Height));
                Scene.BackgroundObjects.Add(hieroglyph);
                // Adding Width-1, plus the loop's x++, starts the next panel exactly at this one's
                // right edge. With width 30 starting at x=10, the next starts at 40.
                x += hieroglyph.Bounds.Width - 1;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // PaleGoldenrod fills the whole display, then DarkKhaki covers only the play area,
            // leaving the wall strip pale.
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null, Microsoft.Xna.Framework.Color.PaleGoldenrod, 0f, Vector2.Zero, new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height), SpriteEffects.None, 0);

            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null, Microsoft.Xna.Framework.Color.DarkKhaki, 0f, Vector2.Zero, new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height), SpriteEffects.None, 0);

            base.Draw(spriteBatch);
        }
    }
}
