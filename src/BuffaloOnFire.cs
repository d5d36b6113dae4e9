/*
 * Creates a burning buffalo enemy that runs left across the scrolling scene, flickers between
 * three flame frames and gives off smoke. Update swaps to a randomly chosen other frame every
 * ANIMATE_PERIOD ticks and may drop a puff of smoke above its back. How it dies depends on the
 * damage type. Fire or normal damage sprays burnt bits and leaves a buffalo corpse pickup, lasers
 * spray dust, and explosions break it into chunks.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class BuffaloOnFire : EnemyCharacter
    {
        public const string SPRITE_A = "Graphics/buffaloonfirea";

        public const string SPRITE_B = "Graphics/buffaloonfireb";

        public const string SPRITE_C = "Graphics/buffaloonfirec";

        /// <summary>
        /// Updates between frame changes.
        /// </summary>
        public const int ANIMATE_PERIOD = 3;

        public const int BLOOD_AMOUNT = 40;

        public const int EXPLOSION_CHUNKS = 4;

        /// <summary>
        /// Chance per update of emitting one smoke puff.
        /// </summary>
        public const double SMOKE_P = 0.25;

        public static readonly string[] DEATH_MESSAGES =
        {
            "The burning buffalo smelled like burnt hair.  * didn't have to smell it long before he died.",
		    "A burning buffalo lit * on fire, killing him.",
		    "The burning buffalo's horns were red hot.  That made it easier for them to slice through * and kill him.",
		    "The flaming buffalo didn't even notice it had run over * and killed him.",
		    "*'s blood partially extinguished the buffalo's flames, giving the animal a little relief.",
		    "A buffalo on fire lit * on fire.",
		    "* was killed by a buffalo that was on fire.",
		    "* was gored by a flaming buffalo.",
		    "A flaming buffalo trampled over *.",
		    "A flaming buffalo killed *."
        };

        Texture2D spriteA;

        Texture2D spriteB;

        Texture2D spriteC;

        /// <summary>
        /// Counts down to the next frame change.
        /// </summary>
        int counter;

        public BuffaloOnFire(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE_A), position)
        {
            spriteA = Sprite;
            spriteB = Game.Content.Load<Texture2D>(SPRITE_B);
            spriteC = Game.Content.Load<Texture2D>(SPRITE_C);
            ScrollWithScene = true;
            Velocity = new Vector2(-2, 0);
            counter = ANIMATE_PERIOD;
        }

        public override void Die(DamageType state)
        {
            base.Die(state);
            // Damage types not listed here get only the base death handling.
            if (state == DamageType.FIRE || state == DamageType.NORMAL)
            {
                SprayBurntBits(BLOOD_AMOUNT);

                Scene.Powerups.Add(
                    new AnimalCorpse(Scene, Game.Content.Load<Texture2D>("Graphics/buffalo"), Bounds.Min, Velocity.X <= 0, 1, true));
            }
            else if (state == DamageType.LASER)
            {
                SprayDust(BLOOD_AMOUNT);
            }
            else if (state == DamageType.EXPLOSION)
            {
                ExplodeIntoChunks(EXPLOSION_CHUNKS, true);
            }            
        }

        public override void Update(ControlState state)
        {
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                // The new frame is always one of the two frames not now shown, so the same frame
                // never appears twice in a row.
                if (Sprite == spriteA)
                {
                    Sprite = (Game.Random.Next(2) == 1) ? spriteB : spriteC;
                }
                else if (Sprite == spriteB)
                {
                    Sprite = (Game.Random.Next(2) == 1) ? spriteA : spriteC;
                }
                else
                {
                    Sprite = (Game.Random.Next(2) == 1) ? spriteA : spriteB;
                }
                counter = ANIMATE_PERIOD;
            }

            if (Game.Random.NextDouble() < SMOKE_P)
            {
                // A random x across the buffalo's width.
                float x = (float)Game.Random.NextDouble() * Bounds.Width + Bounds.X;
                Smoke s = new Smoke(Scene, Vector2.Zero);
                // The smoke is centered half its own height above the buffalo's top edge, so it
                // sits just on top of the buffalo.
                s.MoveCenterTo(new Vector2(x, Bounds.Min.Y - s.Bounds.Height / 2));

                Scene.BackgroundObjects.Add(s);
            }

            base.Update(state);
        }

        public override String GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
