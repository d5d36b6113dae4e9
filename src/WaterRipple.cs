/*
 * Defines a background water ripple drawn on the back layer and scrolled with the scene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class WaterRipple : BackgroundObject
    {
        public const string SPRITE = "Graphics/waterripple";

        public WaterRipple(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.BACK)
        {
            // Scrolling keeps the ripple fixed relative to the moving ground instead of the
            // screen.
            ScrollWithScene = true;
        }
    }
}
