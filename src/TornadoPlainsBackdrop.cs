using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace WagonAdventure {
    /// <summary>
    /// Flatland.
    /// </summary>
    public class TornadoPlainsBackdrop : Backdrop {
        #region Constants
        /// <summary>
        /// The probability a light shrub will spawn per tick.
        /// </summary>
        public const double SHRUB_P = .05;

        /// <summary>
        /// The dark gray of the sky behind the tornado.
        /// </summary>
        public static Color TORNADO_GRAY = new Color(32, 32, 32);

        /// <summary>
        /// Gray sky height.
        /// </summary>
        public const float SKY_HEIGHT = 45;
        #endregion

        #region Fields
        /// <summary>
        /// Used for drawing the background;
        /// </summary>
        private float tornadoHeight;
        #endregion

        #region Constructors
        /// <summary>
        /// Establish the play area and put static foliage and decorations in.
        /// </summary>
        public TornadoPlainsBackdrop(ActionScene scene)
            : base(scene) {
            // set play area a little lower
            Scene.PlayArea = new BoundingRectangle(
                Game.DisplayArea.Min.X,
                Game.DisplayArea.Min.Y + SKY_HEIGHT,
                Game.DisplayArea.Width,
                Game.DisplayArea.Height - SKY_HEIGHT);

            // scatter shrubs across the ground
            for (float x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++) {
                // About 5% of columns get a shrub. One that would overlap anything already there
                // is skipped.
                if (Game.Random.NextDouble() > .95) {
                    BackgroundObject shrub =
                        new Shrub(Scene, Vector2.Zero);
                    // y keeps the whole shrub on the ground, below the sky band and inside the
                    // display.
                    float y = (float)Game.Random.NextDouble() *
                        (Game.DisplayArea.Height - SKY_HEIGHT - shrub.Bounds.Height);
                    y += Game.DisplayArea.Y + SKY_HEIGHT;
                    shrub.MoveTo(new Vector2(x, y));
                    if (!Scene.BackgroundObjects.Any(os =>
                        os.Bounds.Intersects(shrub.Bounds))) {
                        Scene.BackgroundObjects.Add(shrub);
                    }
                }
            }

            // a tornado
            Tornado t = new Tornado(Scene, Vector2.Zero);
            // The tornado sits on the sky band and its bottom touches the ground line.
            t.MoveCenterTo(new Vector2(Game.DisplayArea.Center.X, Game.DisplayArea.Min.Y +
                SKY_HEIGHT - t.Bounds.Height / 2));
            // The tornado's height is kept so Draw can stop the dark sky at the tornado's top.
            tornadoHeight = t.Bounds.Height;
            Scene.BackgroundObjects.Add(t);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overriding the normal backdrop so that it also creates random
        /// foliage that scrolls with the scene.
        /// </summary>
        public override void Update(ControlState state) {
            // randomly create background objects offscreen that scroll in.
            if (Game.Random.NextDouble() > 1 - SHRUB_P *
                Scene.ScrollingVelocity.Length()) {
                // The spawn chance grows with scroll speed: SHRUB_P·|v|, so 0.05·2 = 10% a tick at
                // speed 2. A still scene spawns no shrubs.
                BackgroundObject shrub =
                    new Shrub(Scene, Vector2.Zero);
                float y = (float)Game.Random.NextDouble() *
                    (Game.DisplayArea.Height - SKY_HEIGHT - shrub.Bounds.Height);
                y += Game.DisplayArea.Y + SKY_HEIGHT;
                // Shrubs come in from the edge the scene scrolls from. A scroll of zero counts as
                // leftward, so they start at the right edge.
                shrub.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0 ?
                    Game.DisplayArea.Max.X : -shrub.Bounds.Width, y));
                if (!Scene.BackgroundObjects.Any(ot => ot.Bounds.Intersects(
                    shrub.Bounds))) {
                    Scene.BackgroundObjects.Add(shrub);
                }
            }
            // The base update runs after spawning, so a new shrub is also updated this tick.
            base.Update(state);
        }

        /// <summary>
        /// Draws a gray sky with a tornado.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch) {
            // gray base
            spriteBatch.Draw(Game.SingleWhitePixel,
                Game.DisplayArea.Min, null, Color.Gray,
                0f, Vector2.Zero,
                new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height),
                SpriteEffects.None, 0);

            // top of sky in tornado gray
            spriteBatch.Draw(Game.SingleWhitePixel,
                Game.DisplayArea.Min, null, TORNADO_GRAY, 0f,
                Vector2.Zero,
                new Vector2(Game.DisplayArea.Width, SKY_HEIGHT - tornadoHeight),
                SpriteEffects.None, 0);

            // dark khaki ground
            spriteBatch.Draw(Game.SingleWhitePixel,
                Game.DisplayArea.Min + new Vector2(0, SKY_HEIGHT), null,
                Color.DarkKhaki, 0f,
                Vector2.Zero,
                new Vector2(Game.DisplayArea.Width,
                Game.DisplayArea.Height - SKY_HEIGHT),
                SpriteEffects.None, 0);

            // background decorations and foliage
            base.Draw(spriteBatch);
        }
        #endregion
    }
}
