/*
 * A corpse in the middle background layer that scrolls with the scene. A fire death tints it
 * black, and it is drawn mirrored unless it faces left.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class ConfederateTroopCorpse : TemporaryObject
    {
        public const string SPRITE = "Graphics/confederatetroopcorpse";

        public ConfederateTroopCorpse(ActionScene scene, Vector2 position, bool faceLeft, bool fire)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.MIDDLE)
        {
            Tint = (fire ? Color.Black : Color.White);
            ScrollWithScene = true;
            if (!faceLeft)
            {
                FlipHorizontally = true;
            }
        }
    }
}
