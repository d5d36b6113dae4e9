/*
 * Pickup carrying a fresh Bow weapon, created at construction and shown with the bow powerup
 * sprite; collecting it hands the bow to the party.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class BowPowerup : WeaponPowerup
    {
        public const string SPRITE = "Graphics/bowpowerup";

        public BowPowerup(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new Bow(scene.Game))
        { }
    }
}
