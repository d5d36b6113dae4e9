/*
 * Pickup that carries a new Rifle weapon under the rifle powerup sprite; everything else comes
 * from WeaponPowerup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class RiflePowerup : WeaponPowerup
    {
        public const string SPRITE = "Graphics/riflepowerup";

        public RiflePowerup(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new Rifle(scene.Game))
        { }
    }
}
