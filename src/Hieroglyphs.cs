/*
 * A decorative hieroglyph image on the middle background layer that scrolls with the scene; it has
 * no behaviour beyond its base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class Hieroglyphs : BackgroundObject
    {
        public const string SPRITE = "Graphics/hieroglyphs";

        public Hieroglyphs(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.MIDDLE)
        {
            ScrollWithScene = true;
        }
    }
}
