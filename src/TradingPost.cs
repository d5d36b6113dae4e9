/*
 * Defines a trading post sprite in the middle background layer; unlike Column, it does not set
 * ScrollWithScene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class TradingPost : BackgroundObject
    {
        public const string SPRITE = "Graphics/tradingpost";

        public TradingPost(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(TradingPost.SPRITE), position, BackgroundObjectLayer.MIDDLE)
        {
        }       
    }
}
