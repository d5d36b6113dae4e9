using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// River-fording backdrop: grassy shores on optional sides, with water and ripples between
    /// them.
    /// </summary>
    public class FordingBackdrop : Backdrop
    {
        public const float GRASS_P = 0.05f;
        public const int SHORE_WIDTH = 16;
        public const float RIPPLE_P = 0.05f;

        public FordingBackdrop(ActionScene scene, bool leftShore, bool rightShore)
            : base(scene)
        {
            // Make the play area the full display area minus the shores
            int leftShoreWidth = leftShore ? SHORE_WIDTH : 0;
            int rightShoreWidth = rightShore ? SHORE_WIDTH : 0;
            // For example, a 320-wide display with both shores gives a play area 288 wide,
            // starting 16 in from the left edge.
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X + leftShoreWidth, Game.DisplayArea.Min.Y, Game.DisplayArea.Width - leftShoreWidth - rightShoreWidth, Game.DisplayArea.Height);


            // The left shore, if there is one...
            if (leftShore)
            {
                // each horizontal line just fills up the whole left shore with grass
                for (float y = Game.DisplayArea.Min.Y; y < Game.DisplayArea.Max.Y; ++y)
                {
                    // With GRASS_P at 0.05, about one grass is tried per 20 rows, and overlapping
                    // ones are dropped.
                    if (Game.Random.NextDouble() < GRASS_P)
                    {
                        // Make a grass
                        Grass grass = new Grass(Scene, Vector2.Zero);

                        // Calculate the random x
                        float x = (float)Game.Random.NextDouble() * (SHORE_WIDTH - grass.Bounds.Width);
                        // The grass stays within the left shore band, so its x is shifted to start
                        // at the display's left edge.
                        x += Game.DisplayArea.Min.X;
                        // The y is the sprite's centre row, which lets grass hang half above the
                        // first row.
                        grass.MoveTo(new Vector2(x, y - grass.Bounds.Height / 2));

                        // Only add it if it wouldn't intersect with an already existing one
                        if (!Scene.BackgroundObjects.Any((og) => og.Bounds.Intersects(grass.Bounds)))
                        {
                            Scene.BackgroundObjects.Add(grass);
                        }
                    }
                }
            }


            // The right shore, if there is one...
            if (rightShore)
            {
                // each horizontal line just fills up the whole right shore with grass
                for (float y = Game.DisplayArea.Min.Y; y < Game.DisplayArea.Max.Y; ++y)
                {
                    if (Game.Random.NextDouble() < GRASS_P)
                    {
                        // Make a grass
                        Grass grass = new Grass(Scene, Vector2.Zero);

                        // Calculate the random x
                        float x = (float)Game.Random.NextDouble() * (SHORE_WIDTH - grass.Bounds.Width);
                        // The right shore band begins SHORE_WIDTH before the display's right edge.
                        x += Game.DisplayArea.Max.X - SHORE_WIDTH;
                        grass.MoveTo(new Vector2(x, y - grass.Bounds.Height / 2));

                        // Only add it if it wouldn't intersect with an already existing one
                        if (!Scene.BackgroundObjects.Any((og) => og.Bounds.Intersects(grass.Bounds)))
                        {
                            Scene.BackgroundObjects.Add(grass);
                        }
                    }
                }
            }

            // Fill the middle, vertically, with ripples
            for (float y = Scene.PlayArea.Min.Y; y < Scene.PlayArea.Max.Y; ++y)
            {
                // Equivalent to a RIPPLE_P chance per row; ripples are seeded across the whole
                // play area at start.
                if (Game.Random.NextDouble() > 1.0 - RIPPLE_P)
                {
                    BackgroundObject ripple = new VerticalRipple(Scene, Vector2.Zero);
                    float x = (float)Game.Random.NextDouble() * (Scene.PlayArea.Width - ripple.Bounds.Width);
                    x += Scene.PlayArea.X;
                    ripple.MoveTo(new Vector2(x, y));

                    // A ripple that would overlap any existing background object, grass included,
                    // is skipped.
                    if (!Scene.BackgroundObjects.Any((or) => or.Bounds.Intersects(ripple.Bounds)))
                    {
                        Scene.BackgroundObjects.Add(ripple);
                    }

                }
            }

        }

        public override void Update(ControlState state)
        {
            // Small chance of creating a new ripple
            if (Game.Random.NextDouble() > 1.0 - RIPPLE_P)
            {
                BackgroundObject ripple = new VerticalRipple(Scene, Vector2.Zero);
                float x = (float)Game.Random.NextDouble() * (Scene.PlayArea.Width - ripple.Bounds.Width);
                x += Scene.PlayArea.X;
                // New ripples start just above the play area, so they enter from the top.
                ripple.MoveTo(new Vector2(x, Scene.PlayArea.Min.Y - ripple.Bounds.Height));

                if (!Scene.BackgroundObjects.Any((or) => or.Bounds.Intersects(ripple.Bounds)))
                {
                    Scene.BackgroundObjects.Add(ripple);
                }
            }

            // The base update runs after spawning, so the new ripple is updated in the same frame.
            base.Update(state);
        }

        /// <summary>
        /// The green fill is drawn first, then the blue play area over it, so only the shores stay
        /// green.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draw the full display area in dark green
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min,
                null, Color.ForestGreen,
                0.0f, Vector2.Zero,
                new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height),
                SpriteEffects.None, 0.0f);

            // Draw the play area in dark blue
            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min,
                null, new Color(52, 52, 112),
                0.0f, Vector2.Zero,
                new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height),
                SpriteEffects.None, 0.0f);

            base.Draw(spriteBatch);
        }
    }
}
