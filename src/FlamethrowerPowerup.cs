/*
 * A weapon pickup that gives the WeaponPowerup base its sprite and a new Flamethrower for the
 * scene's game.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class FlamethrowerPowerup : WeaponPowerup
    {
        // === Class Variables ===
        public const string           SPRITE = "Graphics/flamethrowerpowerup";

        // === Constructors ===
        public FlamethrowerPowerup(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new Flamethrower(scene.Game))
        {
        }
    }
}
