/*
 * A scrolling back-layer scenery object that picks one of two cactus textures at random, then
 * makes a separate coin flip to decide whether to mirror itself horizontally.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    class Cactus : BackgroundObject
    {

        public const string SPRITE_A = "Graphics/cactusa";
        public const string SPRITE_B = "Graphics/cactusb";

        public Cactus(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>((scene.Game.Random.Next(2) == 1) ? SPRITE_A : SPRITE_B), position, BackgroundObjectLayer.BACK)
        {
            ScrollWithScene = true;
            FlipHorizontally = Game.Random.Next(2) == 1;
        }
    }
}
