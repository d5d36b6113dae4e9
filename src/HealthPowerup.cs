/*
 * A powerup whose only behaviour of its own is its look. It loads the SPRITE texture through the
 * game's content manager and passes that texture and the position to Powerup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class HealthPowerup : Powerup
    {
        public const string SPRITE = "Graphics/healthpowerup";

        public HealthPowerup(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
        }

    }
}
