using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Pyramid Entrance
    /// </summary>
    class PyramidEntrance : BackgroundObject
    {
        // constants
        public const string SPRITE = "Graphics/pyramidentrance";

        // constructor
        public PyramidEntrance(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.BACK)
        { }
    }
}
