/*
 * Builds and paints a forest setting for an action scene. The constructor reserves a sky strip
 * above the play area, places a sun, and walks every column of the display, randomly adding grass
 * inside the play area and trees standing on its top edge. Update keeps spawning grass and trees
 * at the edge the scenery scrolls in from, at a rate tied to scroll speed. Draw paints sky and
 * ground before the base class draws the objects. Every new object is dropped if it would overlap
 * an existing background object.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class ForestBackdrop : Backdrop
    {
        /// <summary>
        /// These probabilities apply per display column in the constructor, and are multiplied by
        /// scroll speed per tick in Update.
        /// </summary>
        public const double GRASS_P = 0.05;
        public const double TREE_P = 0.025;
        public const float SKY_HEIGHT = 23f;

        /// <summary>
        /// skyHeight sets how much of the display's top stays sky. The one-argument constructor
        /// passes SKY_HEIGHT.
        /// </summary>
        public ForestBackdrop(ActionScene scene, float skyHeight)
            : base(scene)
        {
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y + skyHeight, Game.DisplayArea.Width, Game.DisplayArea.Height - skyHeight);
            
            // The sun sits at a fixed spot, 20 units in from the right and 5 units down.
            BackgroundObject sun = new Sun(Scene, new Vector2(Game.DisplayArea.Width - 20, 5));
            Scene.BackgroundObjects.Add(sun);
            float x,y;
            for (x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++)
            {
                if (Game.Random.NextDouble() > 1 - GRASS_P)
                {
                    BackgroundObject grass = new Grass(Scene, Vector2.Zero);
                    // Picks a top y so the grass lies fully inside the play area. With a play area
                    // 100 tall and grass 10 tall, y falls in [0, 90) before PlayArea.Y is added.
                    y = (float)Game.Random.NextDouble() * (Scene.PlayArea.Height - grass.Bounds.Height);
                    y += Scene.PlayArea.Y;
                    grass.MoveTo(new Vector2(x, y));
                    // Unlike the cave loop, x is not advanced past placed objects, so overlaps are
                    // prevented by this check instead.
                    if (!Scene.BackgroundObjects.Any((og) => og.Bounds.Intersects(grass.Bounds)))
                    {
                        Scene.BackgroundObjects.Add(grass);
                    }
                }

                if (Game.Random.NextDouble() > 1 - TREE_P)
                {
                    BackgroundObject tree = new Tree(Scene, Vector2.Zero);
                    // Subtracting the tree's height puts its bottom on the play area's top edge,
                    // so the tree stands in the sky strip.
                    tree.MoveTo(new Vector2(x, Scene.PlayArea.Min.Y - tree.Bounds.Height));
                    if (!Scene.BackgroundObjects.Any((ot) => ot.Bounds.Intersects(tree.Bounds)))
                    {
                        Scene.BackgroundObjects.Add(tree);
                    }
                }
            }
        }

        public ForestBackdrop(ActionScene scene)
            : this(scene, SKY_HEIGHT)
        {
        }

        public override void Update(ControlState state)
        {
            float y;
            // At scroll speed 1 grass spawns with a 5% chance per tick, and at speed 0 it never
            // spawns.
            if (Game.Random.NextDouble() > 1 - GRASS_P * Scene.ScrollingVelocity.Length())
            {
                BackgroundObject grass = new Grass(Scene, Vector2.Zero);
                y = (float)Game.Random.NextDouble() * (Scene.PlayArea.Height - grass.Bounds.Height);
                y += Scene.PlayArea.Y;
                // Leftward or zero scrolling spawns grass past the right edge, and rightward
                // scrolling spawns it at x = -Width.
                grass.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0 ? Scene.PlayArea.Max.X : -grass.Bounds.Width, y));
                if (!Scene.BackgroundObjects.Any((og) => og.Bounds.Intersects(grass.Bounds)))
                {
                    Scene.BackgroundObjects.Add(grass);
                }
            }

            if (Game.Random.NextDouble() > 1 - TREE_P * Scene.ScrollingVelocity.Length())
            {
                BackgroundObject tree = new Tree(Scene, Vector2.Zero);
                // The same edge choice is used for trees, and their height stays aligned to the
                // play area top as in the constructor.
                tree.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0 ? Scene.PlayArea.Max.X : -tree.Bounds.Width, Scene.PlayArea.Min.Y - tree.Bounds.Height));
                if (!Scene.BackgroundObjects.Any((ot) => ot.Bounds.Intersects(tree.Bounds)))
                {
                    Scene.BackgroundObjects.Add(tree);
                }
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // DodgerBlue fills the whole display as sky, then ForestGreen covers only the play
            // area.
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null, Microsoft.Xna.Framework.Color.DodgerBlue, 0f, Vector2.Zero, new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height), SpriteEffects.None, 0);

            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null, Microsoft.Xna.Framework.Color.ForestGreen, 0f, Vector2.Zero, new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height), SpriteEffects.None, 0);

            base.Draw(spriteBatch);
        }
    }
}
