/*
 * Three scrolling backdrops that share one pattern. Each constructor sets Scene.PlayArea to the
 * display below a top band and adds fixed scenery such as a moon or sun. It then seeds the screen
 * by walking every pixel column and rolling a per-column chance for each kind of object. Each
 * Update may add one new object of each kind at the edge the scene scrolls in from, with a chance
 * scaled by scroll speed, and drops it if it overlaps what is already there. Draw fills the
 * background and play area with the stretched one-pixel texture before calling base.Draw.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace WagonAdventure {
    public class NightMountainPassBackdrop : Backdrop {
        #region Constants

        public const double MOUNTAIN_P = 0.01;
        public const double TREE_P = 0.05;
        public const int MAX_OVERLAP = 10;
        public const float SKY_HEIGHT = 30;
        public const double STAR_P = 0.05;

        #endregion
        #region Initialization

        public NightMountainPassBackdrop(ActionScene scene) : base(scene) {
            // Setup play area
            this.Scene.PlayArea = new BoundingRectangle(this.Game.DisplayArea.Min.X,
                this.Game.DisplayArea.Min.Y + SKY_HEIGHT,
                this.Game.DisplayArea.Width,
                this.Game.DisplayArea.Height - SKY_HEIGHT);

            // Add moon
            BackgroundObject moon = new Moon(this.Scene, new Vector2(this.Game.DisplayArea.Width - 20, 5));
            this.Scene.BackgroundObjects.Add(moon);

            // Add initial stars, mountains, trees
            for (float x = this.Game.DisplayArea.X; x < this.Game.DisplayArea.Max.X; ++x) {
                // NextDouble() > 1 - STAR_P holds for about STAR_P of rolls, so roughly one column
                // in twenty gets a star. Its y keeps the star wholly inside the SKY_HEIGHT band
                // above the play area. The star is kept only if it touches no background object
                // added so far, the moon included.
                if (this.Game.Random.NextDouble() > 1 - STAR_P) {
                    BackgroundObject star = new Star(this.Scene, Vector2.Zero);
                    float y = (float)this.Game.Random.NextDouble() *
                        (this.Scene.PlayArea.Min.Y - this.Game.DisplayArea.Min.Y - star.Bounds.Height);
                    y += this.Game.DisplayArea.Min.Y;
                    star.MoveTo(new Vector2(x, y));

                    if (!this.Scene.BackgroundObjects.Any(os =>
                        os.Bounds.Intersects(star.Bounds))) {
                        this.Scene.BackgroundObjects.Add(star);
                    }
                }
            }
            for (float x = this.Game.DisplayArea.X; x < this.Game.DisplayArea.Max.X; ++x) {
                if (this.Game.Random.NextDouble() > 1 - MOUNTAIN_P) {
                    // Create a new mountain
                    BackgroundObject mountain = new Mountain(this.Scene, Vector2.Zero);
                    mountain.MoveTo(new Vector2(x, this.Scene.PlayArea.Min.Y - mountain.Bounds.Height));
                    // Skips ahead so that the loop's ++x lands at the mountain's x plus its width
                    // minus MAX_OVERLAP. With a 40-wide mountain at x 0, x becomes 29 and then 30,
                    // so the next mountain overlaps it by at most 10 pixels.
                    x += mountain.Bounds.Width - 1 - MAX_OVERLAP;

                    // Add mountain
                    this.Scene.BackgroundObjects.Add(mountain);
                }
            }
            for (float x = this.Game.DisplayArea.X; x < this.Game.DisplayArea.Max.X; ++x) {
                if (this.Game.Random.NextDouble() > 1 - TREE_P) {
                    // Create a new tree
                    BackgroundObject tree = new SnowyTree(this.Scene, Vector2.Zero);
                    tree.MoveTo(new Vector2(x, this.Scene.PlayArea.Min.Y - tree.Bounds.Height));
                    // Trees skip by their full width, so seeded trees do not overlap each other.
                    // They are not tested against mountains.
                    x += tree.Bounds.Width - 1;

                    // Add tree
                    this.Scene.BackgroundObjects.Add(tree);
                }
            }
        }

        #endregion
        #region Update and Draw

        public override void Update(ControlState state) {
            // Check for making new mountains
            if (this.Game.Random.NextDouble() > 1 - MOUNTAIN_P * this.Scene.ScrollingVelocity.Length()) {
                // Make a new mountain
                BackgroundObject mountain = new Mountain(this.Scene, Vector2.Zero);
                // The chance per frame is MOUNTAIN_P times the scroll speed, which gives 0.02 at
                // speed 2. At speed 0 the test becomes NextDouble() > 1, which never passes, so
                // nothing spawns while the scene is still. When X is at or below 0 the mountain
                // enters at the play area's right edge; otherwise it starts just left of x 0.
                mountain.MoveTo(new Vector2(
                    this.Scene.ScrollingVelocity.X <= 0 ? this.Scene.PlayArea.Max.X : -mountain.Bounds.Width,
                    this.Scene.PlayArea.Min.Y - mountain.Bounds.Height));
                
                // Check for overlaps
                if (!this.Scene.BackgroundObjects.Any(om => om is Mountain && om.Bounds.Max.X - mountain.Bounds.X > MAX_OVERLAP)) {
                    // The new mountain is dropped if any existing mountain's right edge lies more
                    // than MAX_OVERLAP past the new one's left edge. For a right-edge spawn, that
                    // means a mountain still reaching over 10 pixels beyond the play area's right
                    // edge.
                    this.Scene.BackgroundObjects.Add(mountain);
                }
            }

            // Check for making new trees
            if (this.Game.Random.NextDouble() > 1 - TREE_P * this.Scene.ScrollingVelocity.Length()) {
                // Make a new snowy tree
                BackgroundObject tree = new SnowyTree(this.Scene, Vector2.Zero);
                tree.MoveTo(new Vector2(
                    this.Scene.ScrollingVelocity.X <= 0 ? this.Scene.PlayArea.Max.X : -tree.Bounds.Width,
                    this.Scene.PlayArea.Min.Y - tree.Bounds.Height));

                // Check for overlaps
                if (!this.Scene.BackgroundObjects.Any(ot => ot is SnowyTree && ot.Bounds.Intersects(tree.Bounds))) {
                    // Trees are tested only against other snowy trees, so a new tree may cover a
                    // mountain.
                    this.Scene.BackgroundObjects.Add(tree);
                }
            }

            base.Update(state);
        }

        /// <summary>
        /// Black covers the whole display and light gray covers the play area. base.Draw runs last,
        /// so what it draws lands over both fills.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch) {
            // Draw background
            spriteBatch.Draw(this.Game.SingleWhitePixel, this.Game.DisplayArea.Min, null, Color.Black,
                0, Vector2.Zero, new Vector2(this.Game.DisplayArea.Width, this.Game.DisplayArea.Height),
                SpriteEffects.None, 0);

            // Draw platform
            spriteBatch.Draw(this.Game.SingleWhitePixel, this.Scene.PlayArea.Min, null, Color.LightGray,
                0, Vector2.Zero, new Vector2(this.Scene.PlayArea.Width, this.Scene.PlayArea.Height),
                SpriteEffects.None, 0);

            // Draw backdrops
            base.Draw(spriteBatch);
        }

        #endregion
    }

    public class GiantPlainsBackdrop : Backdrop {
        #region Constants

        public const double SHRUB_P = 0.05;
        public const double CLOUD_P = 0.025;
        public const float CLOUD_Y = 1;
        public const float CLOUD_SCROLL_SPEED_SCALE = 0.1f;
        public const float SKY_HEIGHT = 23;

        #endregion
        #region Initialization

        public GiantPlainsBackdrop(ActionScene scene) : base(scene) {
            // Setup play area
            this.Scene.PlayArea = new BoundingRectangle(this.Game.DisplayArea.Min.X,
                this.Game.DisplayArea.Min.Y + SKY_HEIGHT,
                this.Game.DisplayArea.Width,
                this.Game.DisplayArea.Height - SKY_HEIGHT);

            // Add sun
            BackgroundObject sun = new Sun(this.Scene, new Vector2(this.Game.DisplayArea.Width - 20, 2));
            // Doubles the size held in the sun's bounds. Each shrub and cloud gets the same
            // doubling before it is placed and tested, so the overlap tests use the doubled size.
            sun.Bounds = new BoundingRectangle(sun.Bounds.X, sun.Bounds.Y, 2 * sun.Bounds.Width, 2 * sun.Bounds.Height);
            this.Scene.BackgroundObjects.Add(sun);

            // Add initial shrubs, clouds
            for (float x = this.Game.DisplayArea.X; x < this.Game.DisplayArea.Max.X; ++x) {
                if (this.Game.Random.NextDouble() > 1 - SHRUB_P) {
                    BackgroundObject shrub = new Shrub(this.Scene, Vector2.Zero);
                    shrub.Bounds = new BoundingRectangle(shrub.Bounds.X, shrub.Bounds.Y, 2 * shrub.Bounds.Width, 2 * shrub.Bounds.Height);
                    // y keeps the doubled shrub wholly inside the play area's height. Shrubs and
                    // clouds share one column loop. Each is tested against every background object
                    // added so far, of any kind.
                    float y = (float)this.Game.Random.NextDouble() * (this.Scene.PlayArea.Height - shrub.Bounds.Height);
                    y += this.Scene.PlayArea.Y;
                    shrub.MoveTo(new Vector2(x, y));
                    if (!this.Scene.BackgroundObjects.Any(os => os.Bounds.Intersects(shrub.Bounds))) {
                        this.Scene.BackgroundObjects.Add(shrub);
                    }
                }
                if (this.Game.Random.NextDouble() > 1 - CLOUD_P) {
                    // Clouds sit at CLOUD_Y and receive CLOUD_SCROLL_SPEED_SCALE, which Update
                    // also multiplies into their spawn chance.
                    BackgroundObject cloud = new Cloud(this.Scene, Vector2.Zero, CLOUD_SCROLL_SPEED_SCALE);
                    cloud.Bounds = new BoundingRectangle(cloud.Bounds.X, cloud.Bounds.Y, 2 * cloud.Bounds.Width, 2 * cloud.Bounds.Height);
                    cloud.MoveTo(new Vector2(x, CLOUD_Y));
                    if (!this.Scene.BackgroundObjects.Any(oc => oc.Bounds.Intersects(cloud.Bounds))) {
                        this.Scene.BackgroundObjects.Add(cloud);
                    }
                }
            }
        }

        #endregion
        #region Update and Draw

        public override void Update(ControlState state) {
            // Check for making new shrubs
            if (this.Game.Random.NextDouble() > 1 - SHRUB_P * this.Scene.ScrollingVelocity.Length()) {
                // Make a new shrub
                BackgroundObject shrub = new Shrub(this.Scene, Vector2.Zero);
                shrub.Bounds = new BoundingRectangle(shrub.Bounds.X, shrub.Bounds.Y, 2 * shrub.Bounds.Width, 2 * shrub.Bounds.Height);
                float y = (float)this.Game.Random.NextDouble() * (this.Scene.PlayArea.Height - shrub.Bounds.Height);
                y += this.Scene.PlayArea.Y;
                shrub.MoveTo(new Vector2(
                    this.Scene.ScrollingVelocity.X <= 0 ? this.Scene.PlayArea.Max.X : -shrub.Bounds.Width,
                    y));

                // Check for overlaps
                if (!this.Scene.BackgroundObjects.Any(ot => ot.Bounds.Intersects(shrub.Bounds))) {
                    this.Scene.BackgroundObjects.Add(shrub);
                }
            }

            // Check for making new clouds
            if (this.Game.Random.NextDouble() > 1 - CLOUD_P * CLOUD_SCROLL_SPEED_SCALE * this.Scene.ScrollingVelocity.Length()) {
                // Make a new cloud
                BackgroundObject cloud = new Cloud(this.Scene, Vector2.Zero, CLOUD_SCROLL_SPEED_SCALE);
                // The cloud chance is also scaled down by CLOUD_SCROLL_SPEED_SCALE. At speed 2 it
                // is 0.025 × 0.1 × 2 = 0.005 per frame, against 0.1 for shrubs.
                cloud.Bounds = new BoundingRectangle(cloud.Bounds.X, cloud.Bounds.Y, 2 * cloud.Bounds.Width, 2 * cloud.Bounds.Height);
                cloud.MoveTo(new Vector2(
                    this.Scene.ScrollingVelocity.X <= 0 ? this.Scene.PlayArea.Max.X : -cloud.Bounds.Width,
                    CLOUD_Y));

                // Check for overlaps
                if (!this.Scene.BackgroundObjects.Any(oc => oc.Bounds.Intersects(cloud.Bounds))) {
                    this.Scene.BackgroundObjects.Add(cloud);
                }
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch) {
            // Draw background
            spriteBatch.Draw(this.Game.SingleWhitePixel, this.Game.DisplayArea.Min, null, Color.DodgerBlue,
                0, Vector2.Zero, new Vector2(this.Game.DisplayArea.Width, this.Game.DisplayArea.Height),
                SpriteEffects.None, 0);

            // Draw platform
            spriteBatch.Draw(this.Game.SingleWhitePixel, this.Scene.PlayArea.Min, null, Color.Khaki,
                0, Vector2.Zero, new Vector2(this.Scene.PlayArea.Width, this.Scene.PlayArea.Height),
                SpriteEffects.None, 0);

            // Draw backdrops
            base.Draw(spriteBatch);
        }

        #endregion
    }

    public class CoastSunsetBackdrop : Backdrop {
        #region Constants

        public const double RIPPLE_P = 0.05;
        public const float WATER_HEIGHT = 25;
        public const float SKY_HEIGHT = 25;

        #endregion
        #region Initialization

        /// <summary>
        /// The play area starts WATER_HEIGHT + SKY_HEIGHT, which is 50 pixels, below the display
        /// top. Draw paints the top 25 as sky and the next 25 as water.
        /// </summary>
        public CoastSunsetBackdrop(ActionScene scene) : base(scene) {
            // Setup play area
            this.Scene.PlayArea = new BoundingRectangle(this.Game.DisplayArea.Min.X,
                this.Game.DisplayArea.Min.Y + WATER_HEIGHT + SKY_HEIGHT,
                this.Game.DisplayArea.Width,
                this.Game.DisplayArea.Height - WATER_HEIGHT - SKY_HEIGHT);

            // Add sunset
            var sun = new Sunset(this.Scene, Vector2.Zero);
            // The sunset sits three quarters of the way across the display width. Its bottom is at
            // DisplayArea.Y + WATER_HEIGHT, the line where Draw starts the water band.
            sun.MoveTo(new Vector2(this.Game.DisplayArea.Width * 0.75f,
                this.Game.DisplayArea.Y + WATER_HEIGHT - sun.Bounds.Height));
            this.Scene.BackgroundObjects.Add(sun);

            // Add ripples
            for (float x = this.Game.DisplayArea.X; x < this.Game.DisplayArea.Max.X; ++x) {
                if (this.Game.Random.NextDouble() > 1 - RIPPLE_P) {
                    BackgroundObject ripple = new WaterRipple(this.Scene, Vector2.Zero);
                    // y runs from the top of the water band down to its bottom less the ripple
                    // height, so each ripple lies inside the water. Like the other seeded objects,
                    // a ripple is kept only if it touches nothing already added, the sunset
                    // included.
                    float y = (float)this.Game.Random.NextDouble() * (WATER_HEIGHT - ripple.Bounds.Height);
                    y += this.Game.DisplayArea.Y + WATER_HEIGHT;
                    ripple.MoveTo(new Vector2(x, y));
                    if (!this.Scene.BackgroundObjects.Any(or =>
                        or.Bounds.Intersects(ripple.Bounds))) {
                        this.Scene.BackgroundObjects.Add(ripple);
                    }
                }
            }
        }

        #endregion
        #region Update and Draw

        public override void Update(ControlState state) {
            // Check for making new ripples
            if (this.Game.Random.NextDouble() > 1 - RIPPLE_P * this.Scene.ScrollingVelocity.Length()) {
                // Make a new ripple
                BackgroundObject ripple = new WaterRipple(this.Scene, Vector2.Zero);
                float y = (float)this.Game.Random.NextDouble() * (WATER_HEIGHT - ripple.Bounds.Height);
                y += this.Game.DisplayArea.Y + WATER_HEIGHT;

                // New ripples use the same y range and a chance of RIPPLE_P times scroll speed.
                // They enter at the play area's right edge when X is at or below 0.
                ripple.MoveTo(new Vector2(
                    this.Scene.ScrollingVelocity.X <= 0 ? this.Scene.PlayArea.Max.X : -ripple.Bounds.Width,
                    y));

                // Check for overlaps
                if (!this.Scene.BackgroundObjects.Any(or => or.Bounds.Intersects(ripple.Bounds))) {
                    this.Scene.BackgroundObjects.Add(ripple);
                }
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch) {
            // Draw background
            spriteBatch.Draw(this.Game.SingleWhitePixel, this.Game.DisplayArea.Min, null, Color.LightPink,
                0, Vector2.Zero, new Vector2(this.Game.DisplayArea.Width, this.Game.DisplayArea.Height),
                SpriteEffects.None, 0);
            // Pink fills the whole display first. Then a water band WATER_HEIGHT tall is drawn
            // starting WATER_HEIGHT below the top, then the play area in tan, with base.Draw last.
            spriteBatch.Draw(this.Game.SingleWhitePixel, this.Game.DisplayArea.Min + new Vector2(0, WATER_HEIGHT), null, new Color(52, 52, 112),
                0, Vector2.Zero, new Vector2(this.Game.DisplayArea.Width, WATER_HEIGHT),
                SpriteEffects.None, 0);

            // Draw platform
            spriteBatch.Draw(this.Game.SingleWhitePixel, this.Scene.PlayArea.Min, null, Color.Tan,
                0, Vector2.Zero, new Vector2(this.Scene.PlayArea.Width, this.Scene.PlayArea.Height),
                SpriteEffects.None, 0);

            // Draw backdrops
            base.Draw(spriteBatch);
        }

        #endregion
    }
}
