/*
 * A temporary corpse on the middle background layer that scrolls with the scene, using one of
 * three sprites. It can be darkened for fire deaths and mirrored to face either way.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class TravelerCorpse : TemporaryObject
    {
        public static readonly string[] SPRITES = new string[]
        {
            "Graphics/travelercorpsea",
            "Graphics/travelercorpseb",
            "Graphics/travelercorpsec"
        };

        /// <summary>
        /// number indexes SPRITES, so it must be between 0 and 2.
        /// </summary>
        public TravelerCorpse(ActionScene scene, Vector2 position, int number, bool faceLeft, bool fire) : 
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITES[number]), position, BackgroundObjectLayer.MIDDLE)
        {
            // A fire death tints the sprite black; otherwise the white tint leaves it unchanged.
            Tint = fire ? Color.Black : Color.White;
            ScrollWithScene = true;
            // The sprite is mirrored only when it should not face left.
            if (!faceLeft)
            {
                FlipHorizontally = true;
            }
        }
    }
}
