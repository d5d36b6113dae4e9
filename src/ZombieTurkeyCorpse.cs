/*
 * A corpse object on the middle background layer that moves with the scrolling scene. It is drawn
 * upside down, mirrored unless faceLeft is set, and tinted black when fire is true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class ZombieTurkeyCorpse : TemporaryObject 
    {
        public const string SPRITE = "Graphics/zombieturkey";

        public ZombieTurkeyCorpse(ActionScene scene, Vector2 position, bool faceLeft, bool fire) : 
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.MIDDLE) 
        {            
            Tint = fire ? Color.Black : Color.White;
            ScrollWithScene = true;
            FlipVertically = true;
            FlipHorizontally = !faceLeft;
        }
    }
}
