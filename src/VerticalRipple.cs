using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    /// <summary>
    /// A ripple of wind constantly moving down the screen.
    /// </summary>
    public class VerticalRipple : BackgroundObject {
        #region Constants
        /// <summary>
        /// The sprite.
        /// </summary>
        public const string SPRITE = "Graphics/verticalripple";
        #endregion

        #region Constructors
        /// <summary>
        /// A ripple.
        /// </summary>
        public VerticalRipple(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE),
            position, BackgroundObjectLayer.BACK) {
            // The ripple scrolls with the scene and also drifts down one pixel per tick in Update.
            ScrollWithScene = true;
            // A random flip on each axis makes ripples drawn from one sprite look different.
            FlipHorizontally = Game.Random.Next(2) == 1;
            FlipVertically = Game.Random.Next(2) == 1;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Moves down one pixel and updates position.
        /// </summary>
        /// <param name="state">Passed to the base.</param>
        public override void Update(ControlState state) {
            // The move comes before the base update, so the base sees the new position in the same
            // tick.
            MoveBy(new Vector2(0, 1));
            base.Update(state);
        }
        #endregion
    }
}
