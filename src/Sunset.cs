/*
 * A background object on the back layer showing the sunset sprite at the given position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class Sunset : BackgroundObject
    {
        public const string SPRITE = "Graphics/sunset";

        public Sunset(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.BACK)
        {

        }
    }
}
