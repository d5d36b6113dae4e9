/*
 * Background sun: a sprite loaded from content and drawn on the back background layer, with no
 * behavior of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class Sun : BackgroundObject
    {
        public const string SPRITE = "Graphics/sun";

        public Sun(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.BACK)
        {
        }
    }
}
