/*
 * Scrolling background corpse left by a ninja, tinted black when it died by fire. The sprite faces
 * left unless told otherwise, and is then mirrored.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class NinjaCorpse : TemporaryObject
    {
        public const string SPRITE = "Graphics/ninjacorpse";

        public NinjaCorpse(ActionScene scene, Vector2 position, bool faceLeft, bool fire)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.MIDDLE)
        {
            Tint = fire ? Color.Black : Color.White;
            ScrollWithScene = true;
            if (!faceLeft)
            {
                FlipHorizontally = true;
            }
        }

    }
}
