/*
 * A burning wolf enemy that runs right at a fixed speed, flickers between three sprites and leaves
 * a trail of smoke. Every third update the sprite switches at random to one of the other two
 * frames. Each update may add a smoke puff above the wolf's back, and its facing follows the sign
 * of its velocity. How it dies depends on the damage type: fire or normal damage leaves burnt bits
 * and a wolf corpse, a laser leaves dust, and an explosion leaves chunks.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /*
     * a wolf on fire
     */
    public class WolfOnFire : EnemyCharacter
    {
        public const string SPRITE_A = "Graphics/wolfonfirea";
        public const string SPRITE_B = "Graphics/wolfonfireb";
        public const string SPRITE_C = "Graphics/wolfonfirec";

        public const int ANIMATE_PERIOD = 3;
        public const int BLOOD_AMOUNT = 40;
        public const int EXPLOSION_CHUNKS = 4;
        public const double SMOKE_P = .125;

        /// <summary>
        /// spriteA is the texture the base loaded, so comparing Sprite against these fields tells
        /// which frame is showing by reference.
        /// </summary>
        private Texture2D spriteA;
        private Texture2D spriteB;
        private Texture2D spriteC;

        /*
         * animation counter
         */
        private int counter; 

        public WolfOnFire(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE_A), position)
        {
            // initialize the sprites
            this.spriteA = Sprite;
            this.spriteB = Game.Content.Load<Texture2D>(SPRITE_B);
            this.spriteC = Game.Content.Load<Texture2D>(SPRITE_C);

            ScrollWithScene = true;
            Velocity = new Vector2(4.25f, 0);

            // Starts the three-update animation countdown.
            counter = ANIMATE_PERIOD;
        }

        public override void Die(DamageType state)
        {
            // The base death logic runs before any of the effects below are added.
            base.Die(state);
            // NORMAL is handled like FIRE, so an ordinary death still leaves the burnt wolf
            // corpse.
            if (state == DamageType.FIRE || state == DamageType.NORMAL)
            {
                SprayBurntBits(BLOOD_AMOUNT);
                // The corpse goes into Powerups rather than background objects and uses the plain
                // wolf texture. It faces left when the velocity is not positive.
                Scene.Powerups.Add(new AnimalCorpse(Scene, 
                    Game.Content.Load<Texture2D>("Graphics/wolf"), 
                    Bounds.Min, 
                    Velocity.X <= 0, 
                    1,
                    true));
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
            // update the animation counter
            counter = Math.Max(counter - 1, 0);
            // The counter reaches 0 on every third update, going from 3 to 2 to 1 to 0, and is
            // then reset to 3.
            if (counter == 0)
            {
                // The current frame is never picked again, so each switch is visible, and each of
                // the other two frames has even odds.
                if (Sprite == spriteA)
                {
                    Sprite = Game.Random.Next(2) == 1 ? spriteB : spriteC;
                }
                else if (Sprite == spriteB)
                {
                    Sprite = Game.Random.Next(2) == 1 ? spriteA : spriteC;
                }
                else
                {
                    Sprite = Game.Random.Next(2) == 1 ? spriteA : spriteB;
                }

                counter = ANIMATE_PERIOD;
            }

            // maybe generate a smoke cloud
            if (Game.Random.NextDouble() < SMOKE_P) 
            {
                // compute the position
                float x = (float)Game.Random.NextDouble() * Bounds.Width + Bounds.X;
                Smoke s = new Smoke(Scene, Vector2.Zero);
                // The puff sits at a random x across the wolf and is raised half its own height
                // above the wolf's top, so it sits just over the back.
                s.MoveCenterTo(new Vector2(x, Bounds.Min.Y - s.Bounds.Height / 2));
                Scene.BackgroundObjects.Add(s);
            }

            // The wolf faces right when moving right, so its art faces left when unflipped.
            FlipHorizontally = Velocity.X > 0;
            base.Update(state);
        }

        public override string GenerateDeathMessage()
        {
            // Picks one of the ten messages defined below with equal odds.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }

        public static readonly string[] DEATH_MESSAGES = 
        {
            "A wolf on fire set * on fire.",
            "A burning wolf burned up *.",
            "* was set on fire by a burning wolf.",
            "A burning wolf ripped out *'s throat in its dying rage.",
            "A burning wolf ran into *, setting him on fire.",
            "A wolf on fire plowed through *, setting him ablaze.",
            "A wolf on fire ripped * apart with its burning hot fangs.",
            "The fact the wolf was on fire only made *'s death slightly more terrifying.",
            "The wolf ate * with a firey passion.",
            "The wolf took a break from burning to death to eat *."
        };
    }
}
