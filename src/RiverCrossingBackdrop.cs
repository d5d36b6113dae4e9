/*
 * Backdrop for a river crossing. It narrows the scene's play area to a shore strip at the left of
 * the display, and when built it scatters grass on the shore and ripples on the water. During
 * updates it adds new ripples at the top edge. Draw fills the display with water blue, paints the
 * shore green over it, then calls the base Draw.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// This class is a backdrop of when our player is crossing the river for the Riverwood Terrain.
    /// </summary>
    public class RiverCrossingBackdrop : Backdrop
    {
        public const float GRASS_P = 0.05f;
        public const int SHORE_WIDTH = 80;
        public const float RIPPLE_P = 0.05f;

        public RiverCrossingBackdrop(ActionScene scene) : base(scene)
        {
            // The play area becomes the leftmost SHORE_WIDTH (80) pixels of the display at full
            // height; everything to its right is water.
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y, SHORE_WIDTH, Game.DisplayArea.Height);
            
            // One chance per pixel row: each row adds a grass tuft with probability GRASS_P,
            // centered vertically on that row, at a random x within the shore. Tufts that overlap
            // an existing background object are dropped.
            for (float y = Game.DisplayArea.Min.Y; y < Game.DisplayArea.Max.Y; y++)
            {
                if (Game.Random.NextDouble() < GRASS_P)
                {
                    Grass g = new Grass(Scene, Vector2.Zero);
                    float x = (float)Game.Random.NextDouble() * (SHORE_WIDTH - g.Bounds.Width);
                    x = x + Game.DisplayArea.Min.X;
                    g.MoveTo(new Vector2(x, y - g.Bounds.Height / 2));
                    if (!Scene.BackgroundObjects.Any(og => og.Bounds.Intersects(g.Bounds)))
                    {
                        Scene.BackgroundObjects.Add(g);
                    }
                }
            }

            for (float y = Game.DisplayArea.Min.Y; y < Scene.Game.DisplayArea.Max.Y; y++)
            {
                // Ripples are placed the same way in the water right of the shore, but aligned to
                // the row's top rather than centered on it. The test > 1 - RIPPLE_P passes with
                // chance RIPPLE_P.
                if (Game.Random.NextDouble() > 1 - RIPPLE_P)
                {
                    BackgroundObject ripple = new VerticalRipple(Scene, Vector2.Zero);
                    float x = (float)Game.Random.NextDouble() * (Game.DisplayArea.Width - SHORE_WIDTH - ripple.Bounds.Width);
                    x += Game.DisplayArea.Min.X + SHORE_WIDTH;
                    ripple.MoveTo(new Vector2(x, y));
                    if (!Scene.BackgroundObjects.Any(or => or.Bounds.Intersects(ripple.Bounds)))
                    {
                        Scene.BackgroundObjects.Add(ripple);
                    }
                }
            }
        }
        public override void Update(ControlState state)
        {
            if (Game.Random.NextDouble() > 1 - RIPPLE_P)
            {
                BackgroundObject ripple = new VerticalRipple(Scene, Vector2.Zero);
                float x = (float)Game.Random.NextDouble() * (Game.DisplayArea.Width - SHORE_WIDTH - ripple.Bounds.Width);
                x += Game.DisplayArea.Min.X + SHORE_WIDTH;
                // New ripples start just above the display, one ripple height over its top edge.
                ripple.MoveTo(new Vector2(x, Game.DisplayArea.Min.Y - ripple.Bounds.Height));
                if (!Scene.BackgroundObjects.Any(or => or.Bounds.Intersects(ripple.Bounds)))
                {
                    Scene.BackgroundObjects.Add(ripple);
                }
            }
            base.Update(state);
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null,
                new Color(52, 52, 112), 0, Vector2.Zero,
                new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height),
                SpriteEffects.None, 0.0f);

            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null,
                Color.ForestGreen, 0, Vector2.Zero,
                new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height),
                SpriteEffects.None, 0.0f);

            base.Draw(spriteBatch);
        }
    }
}
