/*
 * Places a still corpse sprite on the middle background layer, and it scrolls with the scene. A
 * fire death tints it black, while white leaves the texture as drawn. The sprite is flipped unless
 * faceLeft is set, so the unflipped art faces left.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /*
     * A bandit in disguise corpse
     */
    public class BanditInDisguiseCorpse : TemporaryObject
    {
        public const string SPRITE = "Graphics/banditindisguisecorpse";

        public BanditInDisguiseCorpse(ActionScene scene, Vector2 position, bool faceLeft, bool fire)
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
