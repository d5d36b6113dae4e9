/*
 * Builds and scrolls the plains scenery. It sets the play area below a sky strip, fills every
 * display column with chances of shrubs and clouds, and in Update spawns more at the edge the
 * scenery moves from. Storm mode drops the sun, swaps clouds for rain clouds and uses grey and
 * dark khaki fills. Any new object that would overlap an existing background object is discarded
 * rather than moved.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class PlainsBackdrop : Backdrop {

        /// <summary>
        /// These are chances per pixel column during setup. Update multiplies them by scroll speed
        /// so new strips fill at a similar density.
        /// </summary>
        public const double SHRUB_P = 0.05;
        public const double CLOUD_P = 2.5e-2;
        public const float CLOUD_Y = 5;
        /// <summary>
        /// Clouds are built with this scale for their own scrolling, and Update also cuts the cloud
        /// spawn chance by the same factor.
        /// </summary>
        public const float CLOUD_SCROLL_SPEED_SCALE = 0.1f;
        /// <summary>
        /// Height in pixels of the sky strip above the play area.
        /// </summary>
        public const float SKY_HEIGHT = 23;

        private bool storm;

        public PlainsBackdrop(ActionScene scene) : this(scene, false) { }
        public PlainsBackdrop(ActionScene scene, bool storm) : base(scene) {

            // Set the play area
            this.storm = storm;
            // The play area spans the full width and starts SKY_HEIGHT below the display top. It
            // must be set before the shrubs below are placed inside it.
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y+SKY_HEIGHT,
                                                   Game.DisplayArea.Width, Game.DisplayArea.Height-SKY_HEIGHT);

            // Create the sun
            BackgroundObject sun;
            // A storm leaves the sun out.
            if (!storm) {
                sun = new Sun(Scene, new Vector2(Game.DisplayArea.Width-20f, 5));
                Scene.BackgroundObjects.Add(sun);
            }

            // Generate some shrubs and clouds
            for (float x = Game.DisplayArea.Min.X; x < Game.DisplayArea.Max.X; x++) {

                // Probability of shrub at this location
                if (Game.Random.NextDouble() > (1-SHRUB_P)) {

                    // Place shrub
                    BackgroundObject shrub = new Shrub(Scene, Vector2.Zero);
                    // NextDouble in [0,1) times the free height, plus the play area's top, keeps
                    // the shrub wholly inside the play area.
                    float ys = (float)Game.Random.NextDouble() * (Scene.PlayArea.Height-shrub.Bounds.Height);
                    ys += Scene.PlayArea.Y;
                    shrub.MoveTo(new Vector2(x, ys));
                    // Overlapping shrubs are dropped, not retried, so the actual density ends up
                    // below SHRUB_P.
                    if (!Scene.BackgroundObjects.Any(os => os.Bounds.Intersects(shrub.Bounds)))
                        Scene.BackgroundObjects.Add(shrub);

                }

                // Probability of cloud
                if (Game.Random.NextDouble() > (1-CLOUD_P)) {

                    // Place cloud
                    BackgroundObject cloud = (storm ? (BackgroundObject)new RainCloud(Scene, Vector2.Zero, CLOUD_SCROLL_SPEED_SCALE) :
                                                      new Cloud(Scene, Vector2.Zero, CLOUD_SCROLL_SPEED_SCALE));
                    // Clouds sit at a fixed height inside the sky strip.
                    cloud.MoveTo(new Vector2(x, CLOUD_Y));
                    if (!Scene.BackgroundObjects.Any(oc => oc.Bounds.Intersects(cloud.Bounds)))
                        Scene.BackgroundObjects.Add(cloud);

                }

            }

        }

        /// <summary>
        /// Each tick tries one shrub and one cloud. At speed 0.5, the shrub chance is 0.05×0.5 =
        /// 0.025 and the cloud chance is 0.025×0.1×0.5 = 0.00125. At speed 0 neither test can pass.
        /// </summary>
        public override void Update(ControlState state) {

            // Probability of shrub in newly available strip
            if (Game.Random.NextDouble() > 1-SHRUB_P*Scene.ScrollingVelocity.Length()) {

                // Place shrub
                BackgroundObject shrub = new Shrub(Scene, Vector2.Zero);
                float ys = (float)Game.Random.NextDouble() * (Scene.PlayArea.Height-shrub.Bounds.Height);
                ys += Scene.PlayArea.Y;
                // New objects enter on the side the scenery comes from. They appear at the right
                // edge when scrolling left or standing still, or just off the left edge when
                // scrolling right.
                shrub.MoveTo(new Vector2(Scene.ScrollingVelocity.X<=0 ? Scene.PlayArea.Max.X : -shrub.Bounds.Width, ys));
                if (!Scene.BackgroundObjects.Any(ot => ot.Bounds.Intersects(shrub.Bounds)))
                    Scene.BackgroundObjects.Add(shrub);

            }

            // Probability of cloud in newly available strip
            if (Game.Random.NextDouble() > 1-CLOUD_P*CLOUD_SCROLL_SPEED_SCALE*Scene.ScrollingVelocity.Length()) {

                // Place cloud
                BackgroundObject cloud = (storm ? (BackgroundObject)new RainCloud(Scene, Vector2.Zero, CLOUD_SCROLL_SPEED_SCALE) :
                                                  new Cloud(Scene, Vector2.Zero, CLOUD_SCROLL_SPEED_SCALE));
                cloud.MoveTo(new Vector2(Scene.ScrollingVelocity.X<=0 ? Scene.PlayArea.Max.X : -cloud.Bounds.Width, CLOUD_Y));
                if (!Scene.BackgroundObjects.Any(oc => oc.Bounds.Intersects(cloud.Bounds)))
                    Scene.BackgroundObjects.Add(cloud);

            }

            base.Update(state);

        }

        /// <summary>
        /// Sky colour fills the whole display first, then the play area is painted over it, so only
        /// the top strip shows as sky. The base draw comes last, so objects appear on top.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch) {

            // Blue sky
            if (!storm)
                spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null, Color.DodgerBlue, 0,
                                 Vector2.Zero, new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height),
                                 SpriteEffects.None, 0);
            else
                spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null, Color.Gray, 0,
                                 Vector2.Zero, new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height),
                                 SpriteEffects.None, 0);

            // Play area
            if (!storm)
                spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null, Color.Khaki, 0,
                                 Vector2.Zero, new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height),
                                 SpriteEffects.None, 0);
            else
                spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null, Color.DarkKhaki, 0,
                                 Vector2.Zero, new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height),
                                 SpriteEffects.None, 0);

            // Everything that's left
            base.Draw(spriteBatch);

        }

    }
}
