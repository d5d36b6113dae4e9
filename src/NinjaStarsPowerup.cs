/*
 * A weapon pickup that loads the ninja star sprite and, through WeaponPowerup, carries a new
 * NinjaStars created with true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace WagonAdventure
{
    /// <summary>
    /// Ninja stars power up
    /// </summary>
    public class NinjaStarsPowerup : WeaponPowerup
    {
        // Constants - Graphics

        public const string SPRITE = "Graphics/ninjastarpowerup";

        public NinjaStarsPowerup(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(NinjaStarsPowerup.SPRITE), position, new NinjaStars(scene.Game, true))
        {
        }
    }
}
