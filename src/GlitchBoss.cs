using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    /// <summary>
    /// The boss of the Inner Demons Level fires glitches.
    /// </summary>
    public class GlitchBoss : EnemyCharacter
    {
        public const string SPRITE = "Graphics/glitchboss";


        /// <summary>
        /// The sounds the glitch boss produces.
        /// </summary>
        public static readonly string[] SOUNDS = new string[] {
            "Sounds/ak", "Sounds/arrow", "Sounds/falcon", "Sounds/flower",
            "Sounds/laser", "Sounds/pistol", "Sounds/rocketlauncher",
            "Sounds/shotgun"
        };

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
        public const int HEALTH = 30;


        /// <summary>
        /// Number of frames the enemy waits between shots.
        /// </summary>
        public const int FIRE_PERIOD = 5;

        /// <summary>
        /// The speed at which the enemy's bullets travel when spraying.
        /// </summary>
        public const float SPRAY_BULLET_SPEED = 0.75f;

        /// <summary>
        /// The speed at which the enemy's bullets travel when aiming at the
        /// player.
        /// </summary>
        public const float AIMED_BULLET_SPEED = 1f;

        /// <summary>
        /// Number of shots between each bullet aimed at the player.
        /// </summary>
        public const int AIMED_PERIOD = 16;

        /// <summary>
        /// Number of frames to wait before firing a gun.
        /// </summary>
        public const int INITIAL_PERIOD = 1 * Game.TICKS_PER_SECOND;


        /// <summary>
        /// The enemy's firing noises.
        /// </summary>
        List<SoundEffect> sounds;

        /// <summary>
        /// Number of frames until enemy fires again.
        /// </summary>
        int fireCounter;

        /// <summary>
        /// Counter for the fire pattern.
        /// </summary>
        int counter;


        /// <summary>
        /// Constructs a new glitch boss.
        /// </summary>
        /// <param name="scene">Scene the character belongs to.</param>
        /// <param name="position">The character's position.</param>
        public GlitchBoss(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position) {
            ScrollWithScene = false;
            sounds = new List<SoundEffect>();
            foreach (string s in SOUNDS) {
                sounds.Add(Game.LoadSound(s));
            }
            Health = HEALTH;
            fireCounter = INITIAL_PERIOD;
            counter = 0;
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
        /// Updates the glitch boss's firing.
        /// </summary>
        /// <param name="controlState">State of the game's controls.</param>
        public override void Update(ControlState controlState) {
            fireCounter = Math.Max(fireCounter - 1, 0);

            if (fireCounter == 0) {
                // The counter is incremented before the test, so the first aimed shot is the 16th
                // shot, after 15 sprayed ones.
                counter++;
                // Every 16th shot aims at the player instead of going in a random direction. The
                // aimed shot plays no sound.
                if (counter % AIMED_PERIOD == 0) {
                    BoundingRectangle player = Scene.PlayerCharacter.Bounds;
                    Vector2 distance = player.Center;
                    distance -= Bounds.Center;
                    float length = distance.Length();
                    if (length != 0) {
                        // Scaling by the inverse length makes the direction a unit vector, so the
                        // aimed bullet's speed is AIMED_BULLET_SPEED.
                        distance *= AIMED_BULLET_SPEED / length;
                        GlitchBullet bullet = new GlitchBullet(Scene, Vector2.Zero,
                                                               distance);
                        bullet.MoveCenterTo(Bounds.Center);
                        Scene.EnemyBullets.Add(bullet);
                    }

                    // The period resets even when a zero distance prevents the aimed bullet, so
                    // the pattern keeps its pace.
                    fireCounter = FIRE_PERIOD;
                }
                else {
                    // Each sprayed shot plays a randomly chosen sound from the eight loaded ones.
                    SoundEffect sound = sounds[Game.Random.Next(sounds.Count)];
                    Game.PlaySound(sound);
                    
                    // NextDouble falls in [0, 1), so the angle covers the whole circle from 0 to
                    // 2*pi.
                    double angle = Game.Random.NextDouble() * Math.PI * 2;
                    Vector2 velocity = new Vector2((float) Math.Cos(angle),
                                                   (float) Math.Sin(angle));
                    velocity *= SPRAY_BULLET_SPEED;
                    GlitchBullet bullet = new GlitchBullet(Scene, Vector2.Zero,
                                                           velocity);
                    bullet.MoveCenterTo(Bounds.Center);
                    Scene.EnemyBullets.Add(bullet);

                    fireCounter = FIRE_PERIOD;
                }
            }

            base.Update(controlState);
        }

        public override string GenerateDeathMessage() {
            // The boss reuses its bullet's message list, so its death text matches the glitch
            // bullets.
            return GlitchBullet.DEATH_MESSAGES[
                Game.Random.Next(GlitchBullet.DEATH_MESSAGES.Length)];
        }
    }
}
