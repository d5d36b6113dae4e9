using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
namespace WagonAdventure
{
    /// <summary>
    /// A useless pyramid that appears in the rear of the action screen.
    /// </summary>
    class Pyramid : BackgroundObject
    {
        /// <summary>
        /// Sprite path on contnet manager.
        /// </summary>
        public const string SPRITE = "Graphics/pyramid";

        /// <summary>
        /// Create the pyramid.
        /// </summary>
        /// <param name="scene">game scene playing the pyramid</param>
        /// <param name="position">initial position of the pyramid</param>
        public Pyramid(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(Pyramid.SPRITE), position, BackgroundObjectLayer.BACK)
        {
        }

    } // end of class Pyramid
} // end of namespace WagonAdventure
