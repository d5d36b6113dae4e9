/*
 * Drifting meteoroid enemies. The base class gives each one a random leftward heading and random
 * mirroring. MediumMeteoroid picks one of four textures and breaks into small meteoroids when it
 * dies. Death messages are picked uniformly from a fixed list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Meteoroid : EnemyCharacter
    {
        public readonly static string[] DEATH_MESSAGES = new string[] 
        {
            "* was killed by a meteroid.",
            "A meteoroid created an impact crater in *'s skull.",
            "A meteoroid smashed into *'s face.",
            "A meteoroid crushed *.",
            "A meteoroid passed through *'s chest, killing him.",
            "* died in a meteoroid collision.",
            "A meteoroid sent * flying into the vast unknown of space, never to be seen again.",
            "A meteoroid killed *.",
            "A meteoroid made an impact crater in *'s chest.",
            "A meteoroid hit *, turning him into a fine mist of blood which floated through space."
        };

        public const float SPEED = .25f;

        public Meteoroid(ActionScene scene, Texture2D graphic, Vector2 position)
            : base(scene, graphic, position)
        {
            ScrollWithScene = true;

            // Rejection sampling scales a Gaussian vector to SPEED, mirrors it to point left, and
            // redraws it until it lies within 45 degrees of straight left. Every meteoroid
            // therefore heads leftward, at a speed that varies between meteoroids.
            do
            {
                Velocity = Game.Random.GaussianRandomVector2() * SPEED;

                if (Velocity.X > 0)
                    Velocity = new Vector2(-Velocity.X, Velocity.Y);
            }
            while (-Velocity.X < Math.Abs(Velocity.Y));

            FlipHorizontally = Game.Random.Next(2) == 1;
            FlipVertically = Game.Random.Next(2) == 1;    
        }

        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }    
    }

    public class MediumMeteoroid : Meteoroid
    {
        public const int HEALTH = 1;
        public const string SPRITE_A = "Graphics/mediummeteoroida";
        public const string SPRITE_B = "Graphics/mediummeteoroidb";
        public const string SPRITE_C = "Graphics/mediummeteoroidc";
        public const string SPRITE_D = "Graphics/mediummeteoroidd";
        public const int CHILDREN = 2;

        public MediumMeteoroid(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position)
        {
			// Next(4) returns 0 to 3, so each of the four textures has an equal chance.
			switch (Game.Random.Next(4))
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
                default:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_D);
                    break;
            }
            // Rebuilds Bounds from the chosen texture's size while keeping its position, so
            // collision matches the drawn sprite.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
            
            Health = HEALTH;
        }

        /// <summary>
        /// Adds CHILDREN small meteoroids before dying. Each is centered on this one's center plus
        /// a Gaussian jitter so they start slightly apart, and base.Die runs only after they are
        /// placed.
        /// </summary>
        public override void Die(DamageType state)
        {
            for (int i = 0; i < CHILDREN; i++)
            {
                SmallMeteoroid m = new SmallMeteoroid(Scene, Vector2.Zero);
                m.MoveCenterTo(Bounds.Center + Game.Random.GaussianRandomVector2());
                Scene.EnemyCharacters.Add(m);
            }

            base.Die(state);
        }
    }
}
