/*
 * Builds the sky backdrop for falling scenes. The constructor sets the play area to the whole
 * display, places a sun and scatters clouds over it. Each update may add a new cloud at the bottom
 * edge, with odds that grow with the scene's scroll speed. Draw fills the display with blue before
 * the base draws.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class FallingBackdrop : Backdrop {
        public const double CLOUD_P = 0.05;

        public FallingBackdrop(ActionScene scene)
        : base(scene) {
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y,
                Game.DisplayArea.Width, Game.DisplayArea.Height);
            BackgroundObject sun = new Sun(Scene, new Vector2(Game.DisplayArea.Width - 20, 5));
            Scene.BackgroundObjects.Add(sun);
            // The loop tries one cloud per pixel row with a 5% chance each. A 200-pixel-tall
            // display gets about 10 attempts.
            for (int y = (int)Game.DisplayArea.Min.Y; y <= Game.DisplayArea.Max.Y; y++) {
                if (Game.Random.NextDouble() > 1 - CLOUD_P) {
                    BackgroundObject cloud = new Cloud(Scene, Vector2.Zero);
                    // x ranges from Min.X minus the cloud's width up to Max.X, so a cloud can
                    // start partly off the left edge.
                    float x = (float)Game.Random.NextDouble() * (Game.DisplayArea.Width + cloud.Bounds.Width);
                    x += Game.DisplayArea.Min.X - cloud.Bounds.Width;
                    cloud.MoveTo(new Vector2(x, y));
                    // A cloud that overlaps any existing background object, the sun included, is
                    // dropped rather than moved.
                    if (!Scene.BackgroundObjects.Any((BackgroundObject oc) => oc.Bounds.Intersects(cloud.Bounds))) {
                        Scene.BackgroundObjects.Add(cloud);
                    }
                }
            }
        }

        public override void Update(ControlState state) {
            // The spawn chance per update is CLOUD_P times the scroll speed. At a speed of 3, as
            // in the falling intro scene, that is 0.15.
            if (Game.Random.NextDouble() > 1 - CLOUD_P * Scene.ScrollingVelocity.Length()) {
                BackgroundObject cloud = new Cloud(Scene, Vector2.Zero);
                float x = (float)Game.Random.NextDouble() * (Game.DisplayArea.Width + cloud.Bounds.Width);
                x += Game.DisplayArea.Min.X - cloud.Bounds.Width;
                // New clouds are placed at the display's bottom edge (Max.Y) rather than scattered
                // over the screen.
                cloud.MoveTo(new Vector2(x, Game.DisplayArea.Max.Y));
                if (!Scene.BackgroundObjects.Any((BackgroundObject oc) => oc.Bounds.Intersects(cloud.Bounds))) {
                    Scene.BackgroundObjects.Add(cloud);
                }
            }
            // The base update runs after spawning, so a newly added cloud is included in this
            // tick's update.
            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch) {
            // The single white pixel is stretched to the display's size and tinted DodgerBlue. It
            // is drawn before base.Draw so the background objects appear on top of it.
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null, Color.DodgerBlue,
                0, Vector2.Zero, new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height), SpriteEffects.None, 0);
            base.Draw(spriteBatch);
        }
    }
}
