/*
 * Pickup that carries a ready-made Weapon; collecting it hands that weapon to the party, which
 * either merges its ammo or swaps it in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class WeaponPowerup : Powerup
    {
        private Weapon weapon;

        public WeaponPowerup(ActionScene scene, Texture2D sprite, Vector2 position, Weapon weapon) :
            base(scene, sprite, position)
        {
            this.weapon = weapon;
        }

        public Weapon Weapon { get { return weapon; } }
    }
}
