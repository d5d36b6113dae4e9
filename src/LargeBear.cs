/*
 * A Bear variant that loads its own sprite and passes the base Bear a fixed speed of 0.25 and five
 * health. It adds no behaviour of its own beyond those values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace WagonAdventure
{
    public class LargeBear : Bear
    {
        public const float SPEED = 0.25f;
        public const int HEALTH = 5;

        public const string SPRITE = "Graphics/largebear";

        public LargeBear(ActionScene scene, Vector2 position)
            :base(scene, position, scene.Game.Content.Load<Texture2D>(SPRITE), SPEED, HEALTH)
        {
        }
    }
}
