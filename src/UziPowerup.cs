/*
 * A weapon pickup that loads the uzi sprite and, through WeaponPowerup, carries a new Uzi created
 * with true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace WagonAdventure
{
    /// <summary>
    /// Uzi power up
    /// </summary>
    public class UziPowerup : WeaponPowerup
    {

        // Constants - Graphics

        public const string SPRITE = "Graphics/uzipowerup";

        public UziPowerup(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(UziPowerup.SPRITE), position, new Uzi(scene.Game, true))
        {
        }
    }
}
