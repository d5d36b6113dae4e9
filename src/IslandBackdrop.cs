/*
 * Builds the scenery for an island scene. The constructor shrinks the play area to sit below a sky
 * band and adds a sun. It then scans x one pixel at a time to place palm trees along the play
 * area's top edge and shrubs on the ground. Update keeps spawning shrubs and trees at the edge the
 * scene scrolls from, with odds proportional to scrolling speed, and drops any that would overlap
 * an existing background object. Draw paints the sky and ground fills before the base Draw runs.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class IslandBackdrop : Backdrop
    {
        public const float SKY_HEIGHT = 25f;
        public const double SHRUB_P = 0.025;
        public const double TREE_P = 0.1;

        public IslandBackdrop(ActionScene scene, float skyHeight) : base(scene)
        {
            // The play area loses skyHeight from its top. With a 200-high display and the default
            // 25, it starts 25 below the display top and is 175 high.
            Scene.PlayArea = new BoundingRectangle(
                Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y + skyHeight,
                Game.DisplayArea.Width, Game.DisplayArea.Height - skyHeight);

            // Add sun.
            var sun = new Sun(Scene, new Vector2(Game.DisplayArea.Width - 20f, SKY_HEIGHT - 20f));
            Scene.BackgroundObjects.Add(sun);

            // Add foliage.
            float x;
            // Each column gets a tree with roughly a 10% chance. Trees sit with their bottom edge
            // on the play area's top edge.
            for (x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++)
            {
                // Add tree to the scene.
                if (Game.Random.NextDouble() > 0.9)
                {
                    var tree = new PalmTree(Scene, Vector2.Zero);
                    tree.MoveTo(new Vector2(x, Scene.PlayArea.Min.Y - tree.Bounds.Height));
                    // Jumps x past the tree's width, with the loop adding the final 1, so trees
                    // placed here never overlap. A 12-wide tree at x=40 moves the scan to 52.
                    x += tree.Bounds.Width - 1;
                    Scene.BackgroundObjects.Add(tree);
                }
            }
            // A second pass places shrubs, with roughly a 2.5% chance per column, at random
            // heights within the play area.
            for (x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++)
            {
                // Add bush to the scene.
                if (Game.Random.NextDouble() > 0.975)
                {
                    var shrub = new Shrub(Scene, Vector2.Zero);
                    // A random top in [0, area height minus shrub height) keeps the whole shrub
                    // inside the play area vertically. Adding PlayArea.Y converts that offset to
                    // screen coordinates.
                    var position = (float)Game.Random.NextDouble() * (Scene.PlayArea.Height - shrub.Bounds.Height);
                    position += Scene.PlayArea.Y;
                    shrub.MoveTo(new Vector2(x, position));
                    x += shrub.Bounds.Width - 1;
                    Scene.BackgroundObjects.Add(shrub);
                }
            }
        }
        /// <summary>
        /// Uses the default SKY_HEIGHT band.
        /// </summary>
        public IslandBackdrop(ActionScene scene)
            : this(scene, SKY_HEIGHT)
        {
        }

        /// <summary>
        /// Spawn chance per update is the rate times the scroll speed. At velocity (-1,0), a shrub
        /// appears with a 2.5% chance and a tree with a 10% chance. With no scrolling, nothing
        /// spawns.
        /// </summary>
        public override void Update(ControlState state)
        {
            // Spawn a new bush.
            if (Game.Random.NextDouble() > 1 - SHRUB_P * Scene.ScrollingVelocity.Length())
            {
                var shrub = new Shrub(Scene, Vector2.Zero);
                var position = (float)Game.Random.NextDouble() * (Scene.PlayArea.Height - shrub.Bounds.Height);
                position += Scene.PlayArea.Y;
                // Spawns just off the entering edge. It goes at the right edge when X velocity is
                // zero or negative; otherwise it goes fully left of x=0, with its right side at 0.
                shrub.MoveTo(new Vector2(
                    Scene.ScrollingVelocity.X <= 0 ?
                        Scene.PlayArea.Max.X :
                        0 - shrub.Bounds.Width,
                    position));
                // Make sure there isn't already an object where we want to spawn it.
                if (!Scene.BackgroundObjects.Any(
                    (ot) => ot.Bounds.Intersects(shrub.Bounds)))
                {
                    // Skipped when it overlaps any background object, so dense scenery loses
                    // spawns rather than stacking them.
                    Scene.BackgroundObjects.Add(shrub);
                }
            }

            // Spawn a new tree.
            if (Game.Random.NextDouble() > 1 - TREE_P * Scene.ScrollingVelocity.Length())
            {
                BackgroundObject tree = new PalmTree(Scene, Vector2.Zero);
                // Same edge choice as the shrub, with the tree's bottom resting on the play area's
                // top edge.
                tree.MoveTo(new Vector2(
                    Scene.ScrollingVelocity.X <= 0 ?
                        Scene.PlayArea.Max.X :
                        0 - tree.Bounds.Width,
                    Scene.PlayArea.Min.Y - tree.Bounds.Height));
                // Make sure there isn't already an object where we want to spawn it.
                if (!Scene.BackgroundObjects.Any(
                    (ot) => ot.Bounds.Intersects(tree.Bounds)))
                {
                    Scene.BackgroundObjects.Add(tree);
                }
            }

            base.Update(state);
        }

        /// <summary>
        /// The sky is the white pixel scaled over the whole display and tinted. The ground is drawn
        /// over it across the play area, so only the band above the play area stays sky-coloured.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draw the sky.
            spriteBatch.Draw(
                Game.SingleWhitePixel,
                Game.DisplayArea.Min,
                null,
                Color.DodgerBlue,
                0f,
                Vector2.Zero,
                new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height),
                SpriteEffects.None,
                0f);

            // Draw the ground.
            spriteBatch.Draw(
                Game.SingleWhitePixel,
                Scene.PlayArea.Min,
                null,
                Color.PaleGoldenrod,
                0,
                Vector2.Zero,
                new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height),
                SpriteEffects.None,
                0);

            base.Draw(spriteBatch);
        }
    }
}
