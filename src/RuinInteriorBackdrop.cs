/*
 * Lays out a ruin interior: a 23-unit wall band above the play area, lined with evenly spaced
 * columns and painted as a pale wall over a khaki floor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class RuinInteriorBackdrop : Backdrop {
        public const float WALL_HEIGHT = 23f;
        public RuinInteriorBackdrop(ActionScene scene)
        : base(scene) {
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X,
                Game.DisplayArea.Min.Y + WALL_HEIGHT, Game.DisplayArea.Width,
                Game.DisplayArea.Height - WALL_HEIGHT);
            for (float x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; ++x) {
                BackgroundObject column = new Column(Scene, Vector2.Zero);
                column.MoveTo(new Vector2(x, Scene.PlayArea.Y - column.Bounds.Height));
                Scene.BackgroundObjects.Add(column);
                // Adding three widths minus one, plus the loop's ++x, starts each column three
                // widths after the previous one. For example, 8-wide columns land at x 0, 24 and
                // 48, leaving 16-unit gaps.
                x += column.Bounds.Width * 3 - 1;
            }
        }

        public override void Draw(SpriteBatch spriteBatch) {
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null,
                Color.PaleGoldenrod, 0, Vector2.Zero, new Vector2(Game.DisplayArea.Width,
                Game.DisplayArea.Height), SpriteEffects.None, 0);
            // The floor fill covers only the play area, so the wall color shows in the band above
            // it.
            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null,
                Color.DarkKhaki, 0, Vector2.Zero, new Vector2(Scene.PlayArea.Width,
                Scene.PlayArea.Height), SpriteEffects.None, 0);
            base.Draw(spriteBatch);
        }
    }
}
