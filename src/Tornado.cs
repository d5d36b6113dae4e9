using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    /// <summary>
    /// A tornado that spins to its left sometimes and right other times.
    /// </summary>
    public class Tornado : BackgroundObject {
        #region Constants
        /// <summary>
        /// The sprite.
        /// </summary>
        public const string SPRITE = "Graphics/tornado";

        /// <summary>
        /// The ticks before a spin.
        /// </summary>
        public const int PERIOD = 15;
        #endregion

        #region Fields
        /// <summary>
        /// Counts down from PERIOD to 0 to flip the tornado.
        /// </summary>
        private int counter;
        #endregion

        #region Constructors
        /// <summary>
        /// A tornado.
        /// </summary>
        public Tornado(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE),
            position, BackgroundObjectLayer.BACK) {
            // The tornado stays put on screen while the scene scrolls.
            ScrollWithScene = false;
            counter = PERIOD;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Flip the tornado when counter is 0.
        /// </summary>
        /// <param name="state">Passed to the base.</param>
        public override void Update(ControlState state) {
            // Max keeps the counter from going below zero. With PERIOD 15 the tornado flips every
            // 15 ticks.
            counter = System.Math.Max(counter - 1, 0);
            if (counter == 0) {
                // The counter is reset before the flip, so the period stays steady.
                counter = PERIOD;
                FlipHorizontally = !FlipHorizontally;
            }
            base.Update(state);
        }
        #endregion
    }
}
