/*
 * Decorative flower on the middle background layer that scrolls with the scene; it only loads its
 * sprite and sets that flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Flower : BackgroundObject
    {
        public const string SPRITE = "Graphics/flower";

        public Flower(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.MIDDLE)
        {
            this.ScrollWithScene = true;
        }
    }
}
