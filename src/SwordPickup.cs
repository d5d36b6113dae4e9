using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// The Sword Pickup gives you an Sword when you run into it.
    /// </summary>
    public class SwordPickup : WeaponPowerup
    {
        // constants
        public const string SPRITE = "Graphics/sword";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="scene">The scene that we're in.</param>
        public SwordPickup(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new Sword(scene.Game, false))
        { }
    }
}
