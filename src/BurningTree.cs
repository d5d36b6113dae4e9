/*
 * Animates a back-layer background object that scrolls with the scene by cycling through three
 * sprites every few Update calls. Each time the sprite changes, the object is also flipped
 * horizontally at random. On any update it may also spawn a Smoke object just above its top edge
 * and add it to the scene's background objects.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Burning Tree
    /// 
    /// Some animating burning trees.
    /// </summary>
    public class BurningTree : BackgroundObject
    {
        // constants
        public const string SPRITE_A = "Graphics/burningtreea";
        public const string SPRITE_B = "Graphics/burningtreeb";
        public const string SPRITE_C = "Graphics/burningtreec";
        public const int ANIMATE_PERIOD = 3; // frames to wait befor going to next frame
        public const double SMOKE_P = 0.25;

        // fields
        Texture2D spriteA;
        Texture2D spriteB;
        Texture2D spriteC;
        int counter;

        // constructor
        public BurningTree(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE_A), position, BackgroundObjectLayer.BACK)
        {
            ScrollWithScene = true;
            spriteA = Sprite;
            spriteB = Game.Content.Load<Texture2D>(SPRITE_B);
            spriteC = Game.Content.Load<Texture2D>(SPRITE_C);

            counter = ANIMATE_PERIOD;
        }

        public override void Update(ControlState state)
        {
            // This is a clamped countdown. With ANIMATE_PERIOD at 3, the sprite changes on every
            // third Update call and then the counter is reset.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                // The cycle runs A to B to C and back to A. Any other sprite also falls back to A.
                if (Sprite == spriteA) Sprite = spriteB;
                else if (Sprite == spriteB) Sprite = spriteC;
                else Sprite = spriteA;

                FlipHorizontally = Game.Random.Next(2) == 1;

                counter = ANIMATE_PERIOD;
            }

            // With SMOKE_P at 0.25, about one update in four adds a smoke puff at a random x
            // across the tree's width.
            if (Game.Random.NextDouble() < SMOKE_P)
            {
                float x = (float)Game.Random.NextDouble() * Bounds.Width + Bounds.X;
                Smoke s = new Smoke(Scene, Vector2.Zero);
                // The smoke's bounds are read after it is built, so its center can be set half its
                // height above the tree's top edge. That puts its bottom edge on the tree's top.
                s.MoveCenterTo(new Vector2(x, Bounds.Min.Y - s.Bounds.Height / 2));
                Scene.BackgroundObjects.Add(s);
            }

            base.Update(state);
        }
    }
}
