/*
 * The weakest bear: speed 0.75 and 1 health, with its own sprite. It passes these to Bear, which
 * handles the chasing and death messages.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace WagonAdventure
{
    public class SmallBear : Bear
    {
        public const float SPEED = 0.75f;
        public const int HEALTH = 1;
        public const string SPRITE = "Graphics/smallbear";

        public SmallBear(ActionScene scene, Vector2 position) : base(scene, position, scene.Game.Content.Load<Texture2D>(SPRITE), SmallBear.SPEED, HEALTH)
        {
        }
    }
}
