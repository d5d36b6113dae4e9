/*
 * Defines a column sprite drawn in the middle background layer that scrolls along with the scene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    class Column : BackgroundObject
    {
        public const string SPRITE = "Graphics/column";

        public Column(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(Column.SPRITE), position, BackgroundObjectLayer.MIDDLE)
        {
            this.ScrollWithScene = true;
        }
    }
}
