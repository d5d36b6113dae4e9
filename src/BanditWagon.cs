/*
 * Defines an enemy wagon that drives in from the right, stops once its left edge is three quarters
 * of the way across the play area, and alternates between bursts of fire and pauses of random
 * length. Update does all the work each tick. It adjusts velocity, then advances the burst cycle
 * held in firing, firingCounter and fireCounter. It adds bullets to the scene's enemy bullet list
 * and then defers to the base update. Below half health the wagon also gains vertical speed, and
 * its bursts then go straight left instead of being aimed at the player.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public class BanditWagon : EnemyCharacter
    {
        /// <summary>
        /// Offset from the wagon's top-left corner (Bounds.Min) where each new bullet is centred.
        /// </summary>
        public static readonly Vector2 BARREL_POSITION = new Vector2(0f, 3.5f);

        public const string SPRITE = "Graphics/banditwagon";
        public const string FIRE_SOUND = "Sounds/ak";

        /// <summary>
        /// GenerateDeathMessage picks one of these at random; every entry contains one '*' marker.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = { "* was run over by the bandit wagon and died.",
                                                           "* got his arm caught in the bandit wagon's spokes and was pulled under and killed.",
                                                           "The bandit wagon ran over and killed *.",
                                                           "* fell under the bandit wagon and was decapitated by the wagon wheels.",
                                                           "* was crushed by the bandit wagon.",

                                                           "A bandit murdered *.",
                                                           "* was pulled onto the bandit wagon where the bandits stabbed him to death.",
                                                           "A bandit grabbed * and cut his throat.",
                                                           "* was killed by a bandit.",
                                                           "A bandit shot * at close range when he got too close to the bandit wagon."};

        public const int NUM_EXPLOSIONS = 6;
        public const float EXPLOSION_POSITION_STD_DEV = 5f;

        public const int HEALTH = 30;

        /// <summary>
        /// Ticks between shots inside a burst.
        /// </summary>
        public const int FIRE_PERIOD = 5;

        /// <summary>
        /// Burst and pause lengths in ticks; Update draws each length uniformly from MIN + 1 up to
        /// MAX.
        /// </summary>
        public const int MIN_FIRING_TIME = 30;
        public const int MAX_FIRING_TIME = 50;
        public const int MIN_NOT_FIRING_TIME = 30;
        public const int MAX_NOT_FIRING_TIME = 40;

        private SoundEffect fireSound;
        /// <summary>
        /// Ticks until the next shot. It starts at 0, so the very first burst fires on its first
        /// tick, and it keeps its leftover value from one burst to the next.
        /// </summary>
        private int fireCounter;

        private bool firing;
        /// <summary>
        /// Ticks left in the current burst or pause; 0 at construction, so the first Update starts
        /// a burst at once.
        /// </summary>
        private int firingCounter;
        /// <summary>
        /// Bullet velocity chosen when a burst starts and reused for every shot in that burst.
        /// </summary>
        private Vector2 firingDirection;

        public BanditWagon(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            this.ScrollWithScene = false;

            this.fireSound = scene.Game.LoadSound(FIRE_SOUND);

            Vector2 vel = new Vector2(-1f, 0);
            vel.Normalize();
            this.Velocity = vel;

            this.firing = false;

            this.Health = HEALTH;
        }

        public override void Die(DamageType state)
        {
            base.Die(state);
            this.Explode(NUM_EXPLOSIONS, EXPLOSION_POSITION_STD_DEV);
        }

        public override void Update(ControlState controlState)
        {
            // Stops horizontal motion once the left edge passes three quarters of the play area's
            // width; the Velocity.X check means this assignment happens only once.
            if (this.Bounds.X < this.Scene.PlayArea.Max.X - this.Scene.PlayArea.Width * 0.25f && this.Velocity.X != 0)
            {
                this.Velocity = new Vector2(0, this.Velocity.Y);
            }
            // HEALTH / 2 is integer division (15), so this triggers at 14 health or less, and only
            // while there is no vertical speed yet.
            if (this.Health < HEALTH / 2 && this.Velocity.Y == 0)
            {
                this.Velocity = new Vector2(this.Velocity.X, 0.25f);
            }

            // The burst/pause timer counts down once per tick and is clamped at 0.
            this.firingCounter = Math.Max(this.firingCounter - 1, 0);
            if (this.firing)
            {
                this.fireCounter = Math.Max(this.fireCounter - 1, 0);
                // Within a burst a shot goes out every FIRE_PERIOD ticks, so a burst of 31 ticks
                // fires about 6 or 7 bullets depending on the leftover fireCounter.
                if (this.fireCounter == 0)
                {
                    this.Game.PlaySound(this.fireSound);

                    Bullet b = new Bullet(this.Scene, Vector2.Zero, this.firingDirection);
                    b.MoveCenterTo(this.Bounds.Min + BARREL_POSITION);
                    this.Scene.EnemyBullets.Add(b);

                    this.fireCounter = FIRE_PERIOD;
                }

                if (this.firingCounter == 0)
                {
                    // Next(10) returns 0 to 9, so pauses last 31 to 40 ticks.
                    this.firingCounter = this.Game.Random.Next(MAX_NOT_FIRING_TIME - MIN_NOT_FIRING_TIME) + 1 + MIN_NOT_FIRING_TIME;
                    this.firing = false;
                }
            }
            else
            {
                if (this.firingCounter == 0)
                {
                    // Next(20) returns 0 to 19, so bursts last 31 to 50 ticks.
                    this.firingCounter = this.Game.Random.Next(MAX_FIRING_TIME - MIN_FIRING_TIME) + 1 + MIN_FIRING_TIME;
                    this.firing = true;

                    // A wagon with vertical speed fires straight left at speed 2; a wagon without
                    // vertical speed aims at the player's centre.
                    if (this.Velocity.Y != 0)
                        this.firingDirection = new Vector2(-2, 0);
                    else
                    {
                        this.firingDirection = this.Scene.PlayerCharacter.Bounds.Center;
                        this.firingDirection -= this.Bounds.Center;
                        // Skips normalizing when the two centres coincide, which would divide by a
                        // zero length; the bullet then has zero velocity.
                        if (this.firingDirection.Length() > 0)
                            this.firingDirection.Normalize();
                        // Scales the unit direction to speed 2, matching the unaimed shot.
                        this.firingDirection *= 2f;
                    }
                }
            }
           
            base.Update(controlState);

            BounceY();
        }

        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[this.Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
