/*
 * A background object that does not scroll with the scene, showing one of two star sprites at
 * random.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    internal class Star : BackgroundObject {

        public const string SPRITE_A = "Graphics/stara";
        public const string SPRITE_B = "Graphics/starb";

        public Star(ActionScene scene, Vector2 position) : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.BACK) {

            // With ScrollWithScene false, the star keeps its place while the scenery scrolls past.
            ScrollWithScene = false;

            if (Game.Random.Next(2) == 1)
                Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
            else
                Sprite = Game.Content.Load<Texture2D>(SPRITE_B);

            // Bounds take the chosen sprite's size while keeping the position given to the
            // constructor.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);

        }

    }
}
