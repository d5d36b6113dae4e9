/*
 * Adds a moon sprite on the back background layer that stays put on screen instead of scrolling
 * with the scene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class Moon : BackgroundObject
    {
        public const string SPRITE = "Graphics/moon";

        public Moon(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.BACK)
        {
            ScrollWithScene = false;
        }
    }
}
