/*
 * A back-layer scenery object with one fixed tree sprite that scrolls along with the scene.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    class Tree : BackgroundObject
    {
        public const string SPRITE = "Graphics/tree";

        public Tree(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(SPRITE), position, BackgroundObjectLayer.BACK)
        {
            ScrollWithScene = true;
        }
    }
}
