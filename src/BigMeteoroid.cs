/*
 * Makes the largest meteoroid, which breaks into two medium ones when it dies. The constructor
 * picks one of five sprites uniformly and sizes the bounds to it. With a health of 1, one hit is
 * enough to kill it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class BigMeteoroid : Meteoroid
    {
        public const int HEALTH = 1;

        public const string SPRITE_A = "Graphics/bigmeteoroida";

        public const string SPRITE_B = "Graphics/bigmeteoroidb";

        public const string SPRITE_C = "Graphics/bigmeteoroidc";

        public const string SPRITE_D = "Graphics/bigmeteoroidd";

        public const string SPRITE_E = "Graphics/bigmeteoroide";

        public const int CHILDREN = 2;

        public BigMeteoroid(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position)
        {
            // Next(5) yields 0 to 4, so the default branch takes only 4 and each sprite gets a
            // one-in-five chance.
            switch (Game.Random.Next(5))
            {
                case 0:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
                    break;
                case 1:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_B);
                    break;
                case 2:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_C);
                    break;
                case 3:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_D);
                    break;
                default:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_E);
                    break;
            }
            // The base was built with a one-pixel placeholder, so the bounds are resized to the
            // chosen sprite while the position is kept.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);

            Health = HEALTH;
        }

        public override void Die(DamageType state)
        {
            for (int i = 0; i < CHILDREN; i++)
            {
                // Each child is made at the origin and then centered near this meteoroid's center,
                // pushed off by a Gaussian random amount so the two children rarely land on the
                // same spot.
                MediumMeteoroid m = new MediumMeteoroid(Scene, Vector2.Zero);
                m.MoveCenterTo(Bounds.Center + RandomExtensions.GaussianRandomVector2(Game.Random));
                Scene.EnemyCharacters.Add(m);
            }
            // Children are added before the base death handling runs.
            base.Die(state);
        }
    }
}
