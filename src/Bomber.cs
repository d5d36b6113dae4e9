using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
namespace WagonAdventure
{
    /// <summary>
    /// A bomber that flies across the screen in the front layer.
    /// </summary>
    public class Bomber : BackgroundObject
    {
        /// <summary>
        /// Sprite path on contnet manager.
        /// </summary>
        public const string SPRITE = "Graphics/bomber";

        /// <summary>
        /// Speed of the bomber.
        /// </summary>
        public const float SPEED = 4f;

        /// <summary>
        /// Create a bomber
        /// </summary>
        /// <param name="scene">game scene playing the bomber</param>
        /// <param name="position">initial position for the center of the bomber</param>
        public Bomber(ActionScene scene, Vector2 position) 
            : base(scene, scene.Game.Content.Load<Texture2D>(Bomber.SPRITE), position, BackgroundObjectLayer.FRONT)
        {
            // The bomber moves in screen space, independent of the scene scroll. It moves SPEED
            // pixels right per update and nothing here removes it.
            ScrollWithScene = false;
        }

        /// <summary>
        /// Update the sprite to fly across the screen.
        /// </summary>
        /// <param name="state">game controls pressed</param>
        public override void Update(ControlState state)
        {
            base.Update(state);
            MoveBy(new Vector2(SPEED, 0));
        }

    } // end of class Bomber
} // end of namespace WagonAdventure
