/*
 * A volcano backdrop: a gray sky of configurable height above a light-gray play area, with a
 * volcano centered on the horizon and snowy trees along it. Trees are seeded across the screen at
 * construction and then spawned at the scrolling edge in Update. Draw paints the two colour bands
 * before calling the base Draw.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class VolcanoBackdrop : Backdrop
    {
        public const int SKY_HEIGHT = 30;
        public const double TREE_P = .05;

        public VolcanoBackdrop(ActionScene scene)
            : this(scene, SKY_HEIGHT)
        { }

        public VolcanoBackdrop(ActionScene scene, int skyHeight)
            : base(scene)
        {
            Scene.PlayArea = new BoundingRectangle(
                Game.DisplayArea.Min.X,
                Game.DisplayArea.Min.Y + skyHeight,
                Game.DisplayArea.Width,
                Game.DisplayArea.Height - skyHeight);

            BackgroundObject v = new Volcano(Scene, Vector2.Zero);
            // Centers the volcano horizontally with its bottom resting on the top edge of the play
            // area.
            v.MoveTo(new Vector2(Scene.PlayArea.Center.X - v.Bounds.Width/2, Scene.PlayArea.Min.Y - v.Bounds.Height));
            Scene.BackgroundObjects.Add(v);

            // Add trees to backdrop initially.
            for (float x = Game.DisplayArea.Min.X; x < Game.DisplayArea.Max.X; x++)
            {
                if (Game.Random.NextDouble() > .95)
                {
                    BackgroundObject tree = new SnowyTree(Scene, Vector2.Zero);
                    tree.MoveTo(new Vector2(x, Scene.PlayArea.Min.Y - tree.Bounds.Height));
                    // Skips past the tree's width, so with the loop's x++ the next candidate is
                    // the first column after the tree and seeded trees never overlap.
                    x += tree.Bounds.Width - 1;
                    Scene.BackgroundObjects.Add(tree);
                }                
            }
        }

        public override void Update(ControlState state)
        {
            // The chance per tick is TREE_P times scroll speed, for example 0.05 at speed 1.
            if (Game.Random.NextDouble() > 1 - TREE_P * Scene.ScrollingVelocity.Length())
            {
                BackgroundObject tree = new SnowyTree(Scene, Vector2.Zero);
                tree.MoveTo(new Vector2(
                    Scene.ScrollingVelocity.X > 0 ? 0 - tree.Bounds.Width : Scene.PlayArea.Max.X,
                    Scene.PlayArea.Min.Y - tree.Bounds.Height));

                // Only another snowy tree blocks a new tree, so a tree may overlap the volcano.
                if (!Scene.BackgroundObjects.Any(ot => ot is SnowyTree && ot.Bounds.Intersects(tree.Bounds)))
                    Scene.BackgroundObjects.Add(tree);
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(
                Game.SingleWhitePixel,
                Game.DisplayArea.Min, null, Color.Gray, 0, Vector2.Zero,
                new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height), 
                SpriteEffects.None, 0);
            spriteBatch.Draw(
                Game.SingleWhitePixel,
                Scene.PlayArea.Min, null, Color.LightGray, 0, Vector2.Zero,
                new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height),
                SpriteEffects.None, 0);

            base.Draw(spriteBatch);
        }
    }
}
