/*
 * Pickup that carries a new Falcon weapon, built with a true flag, under the falcon powerup
 * sprite; everything else comes from WeaponPowerup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class FalconPowerup : WeaponPowerup
    {
        public const string SPRITE = "Graphics/falconpowerup";

        public FalconPowerup(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new Falcon(scene.Game, true))
        { }
    }
}
