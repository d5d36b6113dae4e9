using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    /// <summary>
    /// An enemy pirate boat that fires spreads of cannonballs.
    /// </summary>
    public class PirateBoat : EnemyCharacter
    {
        public const string SPRITE = "Graphics/pirateship";

        /// <summary>
        /// Position of the barrel relative to the boat's position.
        /// </summary>
        public static readonly Vector2 BARREL_POSITION = new Vector2(0f, 18.5f);


        /// <summary>
        /// The sound the boat makes when firing.
        /// </summary>
        public const string SOUND = "Sounds/rocketlauncher";

        /// <summary>
        /// The number of explosions that will erupt when the enemy dies.
        /// </summary>
        public const int NUM_EXPLOSIONS = 6;

        /// <summary>
        /// Standard deviation of explosion position around the enemy's center.
        /// </summary>
        public const float EXPLOSION_POSITION_STD_DEV = 5f;

        /// <summary>
        /// How the enemy's health.
        /// </summary>
        public const int HEALTH = 20;


        /// <summary>
        /// Number of frames the enemy waits between firing.
        /// </summary>
        public const int FIRE_PERIOD = 45;

        /// <summary>
        /// The speed at which the enemy's cannonballs travel.
        /// </summary>
        public const float BULLET_SPEED = 1;

        /// <summary>
        /// The number of bullets.
        /// </summary>
        public const int NUM_BULLETS = 3;

        /// <summary>
        /// Number of frames to wait before the first shot.
        /// </summary>
        public const int INITIAL_PERIOD = 1 * Game.TICKS_PER_SECOND;

        /// <summary>
        /// The sound the boat makes when firing.
        /// </summary>
        SoundEffect sound;

        /// <summary>
        /// Number of frames until enemy fires again.
        /// </summary>
        int fireCounter;


        /// <summary>
        /// Constructs a new pirate boat.
        /// </summary>
        /// <param name="scene">Scene the character belongs to.</param>
        /// <param name="position">The character's position.</param>
        public PirateBoat(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position) {
            ScrollWithScene = false;
            sound = scene.Game.LoadSound(SOUND);
            Health = HEALTH;
            fireCounter = INITIAL_PERIOD;
        }


        /// <summary>
        /// This method is called when the enemy is killed. Can be overrode by
        /// derived classes.
        /// </summary>
        /// <param name="state">The state of the damage that caused the enemy's
        /// death.</param>
        public override void Die(DamageType state) {
            base.Die(state);
            Explode(NUM_EXPLOSIONS, EXPLOSION_POSITION_STD_DEV);
        }

        /// <summary>
        /// Updates the boat and fires a spread of cannonballs at the player
        /// when ready.
        /// </summary>
        /// <param name="controlState">State of the game's controls.</param>
        public override void Update(ControlState controlState) {
            // The counter is clamped at zero, so it never goes negative even if a branch below
            // skips resetting it.
            fireCounter = Math.Max(fireCounter - 1, 0);
    
            if (fireCounter == 0) {
                Game.PlaySound(sound);
                
                // The aim runs from the barrel, not the boat's center, so the middle cannonball
                // heads straight at the player's center.
                Vector2 distance = Scene.PlayerCharacter.Bounds.Center;
                distance -= Bounds.Min + BARREL_POSITION;
                // Normalize on a zero vector would give NaN components; when the player's center
                // sits exactly on the barrel no volley is fired, but the sound has already played
                // and the period still resets.
                if (distance.Length() != 0) {
                    distance.Normalize();
                    double angle = Math.Atan2(distance.Y, distance.X);
                    // Three shots at angle - pi/8, angle and angle + pi/8, a 45-degree fan in
                    // total. NUM_BULLETS is not read here, so changing it alone does not change
                    // the spread.
                    for (int k = -1; k <= 1; k++) {
                        double realAngle = angle + Math.PI * k / 8;
                        Vector2 velocity = new Vector2((float) Math.Cos(realAngle),
                                                       (float) Math.Sin(realAngle));
                        velocity *= BULLET_SPEED;
                        // The bullet is built at the origin and then centered on the barrel,
                        // because its size is only known once it exists.
                        Cannonball bullet = new Cannonball(Scene, Vector2.Zero,
                                                           velocity);
                        bullet.MoveCenterTo(Bounds.Min + BARREL_POSITION);
                        Scene.EnemyBullets.Add(bullet);
                    }
                    Smoke smoke = new Smoke(Scene, Vector2.Zero);
                    smoke.MoveCenterTo(Bounds.Min + BARREL_POSITION);
                    Scene.BackgroundObjects.Add(smoke);
                }
                // This is reset whether or not a volley was fired, so a blocked shot still waits a
                // full FIRE_PERIOD of 45 frames.
                fireCounter = FIRE_PERIOD;
            }
    
            // The base update runs after firing, so bullets leave from the position the boat had
            // before this frame's movement.
            base.Update(controlState);
        }

        /// <summary>
        /// An array of possible death messages.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = {
            "* died in a collision with a pirate boat.",
            "The pirate boat collided with the wagon sending * into the water.",
            "* always dreamed of being a pirate.  That made his death even more sad.",
            "* was killed in a collision with a pirate boat.",
            "The pirate boat knocked * into the water where he drowned.",
            "A pirate jumped from the boat and cut * with a pirate sword.",
            "* did not have a pirate's life.  He had no life at all because he died.",
            "* was killed when the wagon collided with a pirate boat.",
            "* walked the plank.",
            "* went to Davy Jones' Locker."
        };
            /// <summary>
            /// Generate a random death message.
            /// </summary>
            /// <returns>A string containing the death message.</returns>
            public override string GenerateDeathMessage() {
                // Random.Next(n) returns 0 to n-1, so every message can be chosen and the index
                // stays in range.
                return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
            }
    }
}
