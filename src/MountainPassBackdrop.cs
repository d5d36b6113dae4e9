/*
 * Builds and keeps up a mountain-pass scene. The constructor reserves a sky band above the play
 * area, adds a sun in clear weather, and scatters mountains and snowy trees standing on the play
 * area's top edge. Each Update may add one more mountain and one more tree at an edge chosen by
 * the scroll direction, at a rate that grows with scroll speed, and it drops any that crowd the
 * existing scenery. Draw paints the sky and the ground as scaled single-pixel rectangles before
 * handing off to base.Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace WagonAdventure {
    public class MountainPassBackdrop : Backdrop {
        public const double MOUNTAIN_P = .01;
        public const double TREE_P = .05;
        public const int MAX_OVERLAP = 10;
        public const float SKY_HEIGHT = 30f;
        /// <summary>
        /// When true, the sky is gray and no sun is added. The value is fixed at construction.
        /// </summary>
        bool storm;

        public MountainPassBackdrop(ActionScene scene)
        : this(scene, false) { }

        public MountainPassBackdrop(ActionScene scene, bool storm)
        : base(scene) {
            this.storm = storm;
            // The top SKY_HEIGHT (30) units of the display are left out of play, so the play area
            // starts 30 units below the display top and is 30 units shorter.
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X,
                Game.DisplayArea.Min.Y + SKY_HEIGHT, Game.DisplayArea.Width,
                Game.DisplayArea.Height - SKY_HEIGHT);
            if (!storm) {
                BackgroundObject sun = new Sun(Scene, new Vector2(
                    Game.DisplayArea.Width - 20, 5));
                Scene.BackgroundObjects.Add(sun);
            }
            // Every x position has a MOUNTAIN_P (1%) chance of getting a mountain whose bottom
            // sits on the play area's top edge.
            for (float x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; ++x) {
                if (Game.Random.NextDouble() > 1 - MOUNTAIN_P) {
                    BackgroundObject mountain = new Mountain(Scene, Vector2.Zero);
                    mountain.MoveTo(new Vector2(x, Scene.PlayArea.Min.Y - mountain.Bounds.Height));
                    // Skipping width - 1 - MAX_OVERLAP, plus the loop's ++x, lets the next
                    // mountain start 10 units before this one ends. For example, a 50-wide
                    // mountain at x 20 covers 20 to 70, and the next candidate is at x 60.
                    x += mountain.Bounds.Width - 1 - MAX_OVERLAP;
                    Scene.BackgroundObjects.Add(mountain);
                }
            }
            for (float x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; ++x) {
                if (Game.Random.NextDouble() > 1 - TREE_P) {
                    BackgroundObject tree = new SnowyTree(Scene, Vector2.Zero);
                    tree.MoveTo(new Vector2(x, Scene.PlayArea.Min.Y - tree.Bounds.Height));
                    // Trees skip their full width, so the trees placed here never overlap one
                    // another.
                    x += tree.Bounds.Width - 1;
                    Scene.BackgroundObjects.Add(tree);
                }
            }
        }

        public override void Update(ControlState state) {
            // The chance scales with scroll speed. At speed 2, a mountain appears on about 2% of
            // updates and a tree on 10%. At zero speed, nothing spawns.
            if (Game.Random.NextDouble() > 1 - MOUNTAIN_P * Scene.ScrollingVelocity.Length()) {
                BackgroundObject mountain = new Mountain(Scene, Vector2.Zero);
                // A scroll X of zero or less places the new object at the play area's right edge.
                // A positive scroll X places it just off the left edge, at minus its width.
                mountain.MoveTo(new Vector2((Scene.ScrollingVelocity.X <= 0) ?
                    Scene.PlayArea.Max.X : 0 - mountain.Bounds.Width,
                    Scene.PlayArea.Min.Y - mountain.Bounds.Height));
                // The candidate is dropped if any mountain's right edge reaches more than
                // MAX_OVERLAP past the candidate's left edge. For example, a mountain ending at
                // 335 blocks a candidate at 320.
                if (!Scene.BackgroundObjects.Any(
                        (BackgroundObject om) => (om is Mountain &&
                            om.Bounds.Max.X - mountain.Bounds.X > MAX_OVERLAP))) {
                    Scene.BackgroundObjects.Add(mountain);
                }
            }
            if (Game.Random.NextDouble() > 1 - TREE_P * Scene.ScrollingVelocity.Length()) {
                BackgroundObject tree = new SnowyTree(Scene, Vector2.Zero);
                tree.MoveTo(new Vector2((Scene.ScrollingVelocity.X <= 0) ?
                    Scene.PlayArea.Max.X : 0 - tree.Bounds.Width,
                    Scene.PlayArea.Min.Y - tree.Bounds.Height));
                // A tree is dropped if it overlaps any existing tree at all.
                if (!Scene.BackgroundObjects.Any(
                        (BackgroundObject ot) => (ot is SnowyTree &&
                            ot.Bounds.Intersects(tree.Bounds)))) {
                    Scene.BackgroundObjects.Add(tree);
                }
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch) {
            if (!storm) {
                // A single white pixel, scaled to the display size and tinted, fills the whole
                // screen with the sky color.
                spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null,
                    Color.DodgerBlue, 0, Vector2.Zero, new Vector2(
                        Game.DisplayArea.Width, Game.DisplayArea.Height),
                    SpriteEffects.None, 0);
            }
            else {
                spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null,
                    Color.Gray, 0, Vector2.Zero, new Vector2(
                        Game.DisplayArea.Width, Game.DisplayArea.Height),
                    SpriteEffects.None, 0);
            }
            // The light-gray ground covers only the play area, leaving the sky band visible above
            // it. Both fills are issued before base.Draw, so its drawing follows them in the
            // batch.
            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null,
                Color.LightGray, 0, Vector2.Zero, new Vector2(
                    Scene.PlayArea.Width, Scene.PlayArea.Height),
                SpriteEffects.None, 0);
            base.Draw(spriteBatch);
        }
    }
}
