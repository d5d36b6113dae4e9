/*
 * A background sleeping bag whose sprite is one of three variants, chosen by index. Its bounds are
 * resized to the loaded sprite.
 */
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class SleepingBag : BackgroundObject
    {
        public static readonly string[] SPRITES = new string[] 
        { 
            "Graphics/sleepingbaga", 
            "Graphics/sleepingbagb",
            "Graphics/sleepingbagc"
        };


        /// <summary>
        /// number must be 0, 1 or 2. Any other value throws when it indexes SPRITES.
        /// </summary>
        public SleepingBag(ActionScene scene, Microsoft.Xna.Framework.Vector2 position, int number) : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.MIDDLE)
        {
            ScrollWithScene = true;
            Sprite = Game.Content.Load<Texture2D>(SPRITES[number]);
            // The bounds are resized here because the base was given the single white pixel, and
            // the real sprite is only loaded above.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
        }
    }
}
