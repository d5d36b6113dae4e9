/*
 * Builds and draws a night plains backdrop. The constructor reserves a sky strip of SKY_HEIGHT at
 * the top of the display, gives the rest to the scene's play area, and scatters a moon, stars in
 * the sky and shrubs on the ground. Update keeps adding shrubs at the edge the scenery scrolls in
 * from. Draw paints a black sky and khaki ground before the base draws. Scenes must assign this
 * backdrop before reading PlayArea.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class NightPlainsBackdrop : Backdrop
    {
        public const float SKY_HEIGHT = 23;

        public const double SHRUB_P = 0.05;
        public const double STAR_P = 0.05;

        public NightPlainsBackdrop(ActionScene scene) : base(scene)
        {
            // The play area starts SKY_HEIGHT below the display top and is that much shorter, so
            // it covers the full display width below the sky.
            Scene.PlayArea = new BoundingRectangle(
                Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y + SKY_HEIGHT,
                Game.DisplayArea.Width, Game.DisplayArea.Height - SKY_HEIGHT);

            // The moon is added before the stars, so any star overlapping it is rejected by the
            // intersection test.
            BackgroundObject moon = new Moon(Scene, new Vector2(Game.DisplayArea.Width - 20, 5));
            Scene.BackgroundObjects.Add(moon);

            for (float x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++)
            {
                // Each display column gets a star with a chance of about STAR_P, roughly one
                // column in 20.
                if (Game.Random.NextDouble() > (1 - STAR_P))
                {
                    BackgroundObject star = new Star(Scene, Vector2.Zero);
                    // y falls between the display top and the play area top minus the star's
                    // height, so each star fits inside the sky strip.
                    float y = (float)Game.Random.NextDouble() * (Scene.PlayArea.Min.Y - Game.DisplayArea.Min.Y - star.Bounds.Height);
                    y += Game.DisplayArea.Min.Y;
                    star.MoveTo(new Vector2(x, y));
                    // A candidate that overlaps any existing background object is dropped rather
                    // than moved, so fewer stars may appear than the rolls suggest.
                    if (!Scene.BackgroundObjects.Any(os => os.Bounds.Intersects(star.Bounds)))
                    {
                        Scene.BackgroundObjects.Add(star);
                    }
                }
            }

            for (float x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++)
            {
                if (Game.Random.NextDouble() > (1 - SHRUB_P))
                {
                    BackgroundObject shrub = new Shrub(Scene, Vector2.Zero);
                    // Shrubs are placed so their full height fits inside the play area.
                    float y = (float)Game.Random.NextDouble() * (Scene.PlayArea.Height - shrub.Bounds.Height);
                    y += Scene.PlayArea.Y;
                    shrub.MoveTo(new Vector2(x, y));
                    if (!Scene.BackgroundObjects.Any(os => os.Bounds.Intersects(shrub.Bounds)))
                    {
                        Scene.BackgroundObjects.Add(shrub);
                    }
                }
            }
        }

        public override void Update(ControlState state)
        {
            // The spawn chance scales with scrolling speed. At a speed of 0.25 it is 0.05 * 0.25 =
            // 0.0125 per update, and with no scrolling the test can never pass.
            if (Game.Random.NextDouble() > (1 - SHRUB_P * Scene.ScrollingVelocity.Length()))
            {
                BackgroundObject shrub = new Shrub(Scene, Vector2.Zero);
                float y = (float)Game.Random.NextDouble() * (Scene.PlayArea.Height - shrub.Bounds.Height);
                y += Scene.PlayArea.Y;
                // When scrolling left (X <= 0) a shrub spawns at the right edge, otherwise just
                // past the left edge at minus its own width.
                shrub.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0 ? Scene.PlayArea.Max.X : -shrub.Bounds.Width, y));
                if (!Scene.BackgroundObjects.Any(ot => ot.Bounds.Intersects(shrub.Bounds)))
                {
                    Scene.BackgroundObjects.Add(shrub);
                }
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Stretches the single white pixel over the whole display in black, then over the play
            // area in dark khaki, which leaves the sky strip black.
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null, Color.Black,
                0, Vector2.Zero, new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height), SpriteEffects.None, 0);

            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null, Color.DarkKhaki,
                0, Vector2.Zero, new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height), SpriteEffects.None, 0);

            base.Draw(spriteBatch);
        }
    }
}
