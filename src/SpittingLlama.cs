/*
 * An animal enemy that creeps toward the player and spits at them now and then. On each update it
 * aims its velocity at the player's center at a tiny speed and counts down a timer. When the timer
 * hits zero it plays a sound, launches a spit projectile from its mouth toward the player at speed
 * 2, and rearms the timer with a random delay.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    /*
     * A llama that spits llama spit
     */
    class SpittingLlama : Animal
    {
        public const string SPRITE = "Graphics/llama";
        public const string FIRE_SOUND = "Sounds/arrow";
        public const int WEIGHT = 1;
        public const float SPEED = 1f / 1000;
        public const int FIRE_PERIOD = 40;
        public const int FIRE_PERIOD_NOISE = 40;
        public static readonly Vector2 MOUTH_POSITION = new Vector2(.5f, 2.5f);
        public const int HEALTH = 1;

        private SoundEffect fireSound;

        /*
         * fire countdown
         */
        private int fireCounter;

        public SpittingLlama(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, WEIGHT)
        {
            this.Health = HEALTH;
            ScrollWithScene = true;
            // The first spit comes 40 to 79 updates after spawning, the same range used when the
            // timer is rearmed.
            fireCounter = Game.Random.Next(FIRE_PERIOD) + FIRE_PERIOD;
            fireSound = scene.Game.LoadSound(FIRE_SOUND);
        }

        public override void Update(ControlState state)
        {
            // The velocity points at the player and is rescaled to length SPEED, 1/1000, unless
            // the two centers coincide.
            Velocity = Scene.PlayerCharacter.Bounds.Center - Bounds.Center;
            if (Velocity.Length() != 0)
            {
                Velocity *= SPEED / Velocity.Length();
            }

            // maybe fire llama spit
            fireCounter = Math.Max(fireCounter - 1, 0);
            if (fireCounter == 0)
            {
                Game.PlaySound(fireSound);

                LlamaSpit spit = new LlamaSpit(Scene, Vector2.Zero, Vector2.Zero);
                Vector2 position = MOUTH_POSITION;
                if (FlipHorizontally)
                {
                    // When the sprite is flipped, the mouth offset is mirrored across it; for
                    // example, with a width of 4, the x of 0.5 becomes 3.5.
                    position = new Vector2(Bounds.Width - position.X, position.Y);
                }
                spit.MoveCenterTo(Bounds.Min + position);
                spit.Velocity = Scene.PlayerCharacter.Bounds.Center - spit.Bounds.Center;
                if (spit.Velocity.Length() != 0)
                {
                    // The spit's velocity is rescaled to length 2; spit that starts exactly on the
                    // player keeps zero velocity.
                    spit.Velocity *= 2 / spit.Velocity.Length();
                }
                Scene.EnemyBullets.Add(spit);

                fireCounter = FIRE_PERIOD + Game.Random.Next(FIRE_PERIOD_NOISE);

            }

            base.Update(state);
        }

        public override string GenerateDeathMessage()
        {
            // Reuses Llama's death message list.
            return Llama.DEATH_MESSAGES[Game.Random.Next(Llama.DEATH_MESSAGES.Length)];
        }
    }
}
