/*
 * Defines the injured falcon as a pickup: a Powerup drawn with the flying-falcon sprite and
 * mirrored horizontally.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class InjuredFalcon : Powerup
    {
        public const string SPRITE = "Graphics/falconflying";

        public InjuredFalcon(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            FlipHorizontally = true;
        }
    }
}
