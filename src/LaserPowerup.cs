/*
 * A pickup that grants the laser weapon. Each powerup builds its own Laser instance when it is
 * constructed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class LaserPowerup : WeaponPowerup
    {
        public const string SPRITE  = "Graphics/laserpowerup";

        public LaserPowerup(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(LaserPowerup.SPRITE), position, new Laser(scene.Game))
        {
            
        }
    }
}
