/*
 * Defines a pickup that grants a sword: a WeaponPowerup with the sword sprite, carrying a new
 * Sword built with a true flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class SwordPowerup : WeaponPowerup
    {
        public const string SPRITE = "Graphics/swordpowerup";

        public SwordPowerup(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new Sword(scene.Game, true))
        {
        }
    }
}
