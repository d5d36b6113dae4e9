/*
 * Defines a pickup that grants a magic wand: a WeaponPowerup with the rainbow sprite, carrying a
 * new MagicWand built with a true flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class MagicWandPowerup : WeaponPowerup
    {
        public const string SPRITE = "Graphics/rainbowpowerup";

        public MagicWandPowerup(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new MagicWand(scene.Game, true))
        {
        }
    }
}
