/*
 * A weapon pickup that loads the bomb sprite and, through the WeaponPowerup base, carries a new
 * Bomb built from the scene's game.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace WagonAdventure
{
    /// <summary>
    /// Bomb power up
    /// </summary>
    public class BombPowerup : WeaponPowerup
    {
        // Constants - Graphics

        public const string SPRITE = "Graphics/bombpowerup";

        public BombPowerup(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(BombPowerup.SPRITE), position, new Bomb(scene.Game))
        {
        }
    }
}
