/*
 * Builds and scrolls the river scenery: a sky band, a green bank strip and the water play area
 * beneath, with a sun, trees along the bank and ripples on the water. The constructor tries every
 * pixel column of the display. Update adds objects at the edge the scenery moves from, with
 * chances scaled by scroll speed. Ripples that overlap existing background objects are dropped.
 * Trees are dropped the same way during Update, but during setup they are always added and skip
 * ahead by their width.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class RaftingBackdrop : Backdrop {

        public const double TREE_P = 0.0125;
        public const double RIPPLE_P = 0.0375;

        /// <summary>
        /// The play area starts SKY_HEIGHT+GROUND_HEIGHT = 23 pixels below the display top.
        /// </summary>
        public const float GROUND_HEIGHT = 6;
        public const float SKY_HEIGHT = 17;

        public RaftingBackdrop(ActionScene scene) : base(scene) {
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y+GROUND_HEIGHT+SKY_HEIGHT,
                                                   Game.DisplayArea.Width, Game.DisplayArea.Height-GROUND_HEIGHT-SKY_HEIGHT);

            // Create the sun
            BackgroundObject sun = new Sun(Scene, new Vector2(Game.DisplayArea.Width-20f, 5));
            Scene.BackgroundObjects.Add(sun);

            // Generate some trees and Water Ripples
            for (float x = Game.DisplayArea.Min.X; x < Game.DisplayArea.Max.X; x++) {

                // Probability of water ripple of this location
                if (Game.Random.NextDouble() > 1-RIPPLE_P) {

                    // Place water ripple
                    BackgroundObject ripple = new WaterRipple(Scene, Vector2.Zero);
                    // ry lies in [PlayArea.Y, PlayArea.Y + Height − ripple height), keeping the
                    // ripple inside the water.
                    float ry = (float)Game.Random.NextDouble() * (Scene.PlayArea.Height-ripple.Bounds.Height);
                    ry += Scene.PlayArea.Y;
                    ripple.MoveTo(new Vector2(x, ry));
                    if (!Scene.BackgroundObjects.Any(or => or.Bounds.Intersects(ripple.Bounds)))
                        Scene.BackgroundObjects.Add(ripple);

                }

                // Probability of tree at this location
                if (Game.Random.NextDouble() > 1-TREE_P) {

                    // Place tree
                    BackgroundObject tree = new Tree(Scene, Vector2.Zero);
                    // The tree's bottom rests on the top of the green bank strip, GROUND_HEIGHT
                    // above the play area, so the tree stands up into the sky band.
                    tree.MoveTo(new Vector2(x, Scene.PlayArea.Min.Y-GROUND_HEIGHT-tree.Bounds.Height));
                    // Jumping ahead by width−1, plus the loop's own +1, starts the next try just
                    // past this tree. For example, a 10-pixel tree at x=40 sends the next try to
                    // x=50, so setup trees never overlap.
                    x += tree.Bounds.Width-1f;
                    Scene.BackgroundObjects.Add(tree);

                }

            }

        }

        /// <summary>
        /// The ripple chance per tick is RIPPLE_P times scroll speed, and the tree chance is TREE_P
        /// times scroll speed. At speed 1, these equal the per-column chances used in setup.
        /// </summary>
        public override void Update(ControlState state) {

            // Probability of ripple in newly available strip
            if (Game.Random.NextDouble() > 1-RIPPLE_P*Scene.ScrollingVelocity.Length()) {

                // Place water ripple
                BackgroundObject ripple = new WaterRipple(Scene, Vector2.Zero);
                float ys = (float)Game.Random.NextDouble() * (Scene.PlayArea.Height-ripple.Bounds.Height);
                ys += Scene.PlayArea.Y;
                // Right edge when scrolling left or standing still, or just off the left edge when
                // scrolling right.
                ripple.MoveTo(new Vector2(Scene.ScrollingVelocity.X<=0 ? Scene.PlayArea.Max.X : -ripple.Bounds.Width, ys));
                if (!Scene.BackgroundObjects.Any(or => or.Bounds.Intersects(ripple.Bounds)))
                    Scene.BackgroundObjects.Add(ripple);

            }

            // Probability of plant in newly available strip
            if (Game.Random.NextDouble() > 1-TREE_P*Scene.ScrollingVelocity.Length()) {

                // Place tree
                BackgroundObject tree = new Tree(Scene, Vector2.Zero);
                tree.MoveTo(new Vector2(Scene.ScrollingVelocity.X<=0 ? Scene.PlayArea.Max.X : -tree.Bounds.Width, Scene.PlayArea.Min.Y-GROUND_HEIGHT-tree.Bounds.Height));
                // Update trees use an overlap check instead of the setup skip, so a tree entering
                // while another still covers the edge is dropped.
                if (!Scene.BackgroundObjects.Any(ot => ot.Bounds.Intersects(tree.Bounds)))
                    Scene.BackgroundObjects.Add(tree);

            }

            base.Update(state);

        }

        /// <summary>
        /// Layers from back to front: sky over the whole display, the bank strip starting at
        /// SKY_HEIGHT, then the water over the play area. The base draw follows, so objects sit on
        /// top.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch) {

            // Blue sky
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null, Color.DodgerBlue, 0,
                             Vector2.Zero, new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height),
                             SpriteEffects.None, 0);

            // Ground
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min+new Vector2(0, SKY_HEIGHT), null, Color.ForestGreen, 0,
                             Vector2.Zero, new Vector2(Game.DisplayArea.Width, GROUND_HEIGHT),
                             SpriteEffects.None, 0);

            // Play area
            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null, new Color(52, 52, 112), 0,
                             Vector2.Zero, new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height),
                             SpriteEffects.None, 0);

            // Everything that's left
            base.Draw(spriteBatch);

        }

    }
}
