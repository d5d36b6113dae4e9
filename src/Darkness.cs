/*
 * Covers the screen with a black shade: a single white pixel, placed on the front background
 * layer, is given bounds of the full display area and tinted black.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    /// <summary>
    /// A giant shadow across the screen.
    /// </summary>
    public class Darkness : BackgroundObject {
        #region Constants
        /// <summary>
        /// The sprite.
        /// </summary>
        public const string SPRITE = "Graphics/flower";
        #endregion

        #region Constructors
        /// <summary>
        /// Shadow.
        /// </summary>
        public Darkness(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position,
            BackgroundObjectLayer.FRONT) {
            // Stays put while the scene scrolls, so it keeps matching the display area.
            ScrollWithScene = false;
            Bounds = new BoundingRectangle(Game.DisplayArea.Min.X,
                Game.DisplayArea.Min.Y, Game.DisplayArea.Width,
                Game.DisplayArea.Height);
            // Black tint on a white pixel renders as solid black.
            Tint = Color.Black;
        }
        #endregion
    }
}
