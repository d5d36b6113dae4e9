/*
 * A still fur trader sprite on the middle background layer that moves with the scene's scrolling
 * and has no behavior of its own beyond the base object's.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /*
     * A fur trader
     */
    class FurTrader : BackgroundObject
    {
        public const string SPRITE = "Graphics/furtrader";

        public FurTrader(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.MIDDLE)
        {
            ScrollWithScene = true;
        }
    }
}
