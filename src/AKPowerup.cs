/*
 * Defines a pickup that carries a fresh AK weapon, drawn with its own powerup sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class AKPowerup : WeaponPowerup
    {
        public const string SPRITE = "Graphics/akpowerup";

        /// <summary>
        /// Each pickup builds its own AK instance, so every collected powerup hands over a separate
        /// weapon.
        /// </summary>
        public AKPowerup(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new AK(scene.Game))
        {
        }
    }
}
