/*
 * Creates a stationary corpse decoration for a killed bandit, drawn in the middle background layer
 * and carried along as the scene scrolls.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class BanditCorpse : TemporaryObject
    {
        public const string SPRITE = "Graphics/banditcorpse";

        public BanditCorpse(ActionScene scene, Vector2 position, bool faceLeft, bool fire) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.MIDDLE)
        {
            // Deaths caused by fire leave a black corpse; all others keep the sprite's own
            // colours.
            Tint = fire ? Color.Black : Color.White;
            ScrollWithScene = true;
            if (!faceLeft)
                FlipHorizontally = true;
        }
    }
}
