using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    /// <summary>
    /// An enemy cannon.
    /// </summary>
    public class Cannon : EnemyCharacter
    {
        public readonly static string[] DEATH_MESSAGES = new string[] {
            "* died when the wagon collided with a cannon.",
            "* became a Civil War casualty.",
            "* was killed in a collision with a cannon.",
            "Nearly half a million people died in the civil war.  * was the " +
                "only to die in a wagon collision with a cannon.",
            "* was blown up by a cannon at close range.",
            "A cannon killed *.",
            "* was crushed by a cannon.",
            "A cannon rolled over onto *.",
            "* fell under a cannon.",
            "The wagon collided with a cannon, killing *."
        };

        public const string SPRITE = "Graphics/cannon";

        /// <summary>
        /// Position of the barrel relative to the enemy's position.
        /// </summary>
        public static readonly Vector2 BARREL_POSITION = new Vector2(0.0f,
                                                                     2.0f);

        /// <summary>
        /// The number of explosions that will erupt when the enemy dies.
        /// </summary>
        public const int NUM_EXPLOSIONS = 6;

        /// <summary>
        /// Standard deviation of explosion position around the enemy's center.
        /// </summary>
        public const float EXPLOSION_POSITION_STD_DEV = 5f;

        /// <summary>
        /// The sound the cannon makes when firing.
        /// </summary>
        public const string FIRE_SOUND = "Sounds/rocketlauncher";

        public const int FIRE_PERIOD = 60;

        public const int FIRE_PERIOD_NOISE = 40;

        /// <summary>
        /// How the enemy's health.
        /// </summary>
        public const int HEALTH = 3;

        /// <summary>
        /// The amount of blood sprayed when blod is sprayed and no individual
        /// amount is given.
        /// </summary>
        public const int BLOOD_AMOUNT = 40;

        public const int EXPLOSION_CHUNKS = 4;

        /// <summary>
        /// The sound played when firing.
        /// </summary>
        SoundEffect fireSound;

        /// <summary>
        /// Number of frames until the cannon fires again.
        /// </summary>
        int fireCounter;

        /// <summary>
        /// Constructs a new cannon.
        /// </summary>
        /// <param name="scene">Scene the character belongs to.</param>
        /// <param name="position">The character's position.</param>
        /// <param name="faceLeft">Whether the cannon faces left.</param>
        public Cannon(ActionScene scene, Vector2 position, bool faceLeft)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position) {
            Health = HEALTH;
            ScrollWithScene = true;
            fireCounter = Game.Random.Next(FIRE_PERIOD_NOISE) + FIRE_PERIOD;
            fireSound = scene.Game.LoadSound(FIRE_SOUND);
            FlipHorizontally = !faceLeft;
        }

        public override void Die(DamageType state) {
            base.Die(state);
            // The base death runs first and then the cannon's own explosions follow.
            Spray(BLOOD_AMOUNT, Color.Black);
            // The explosions are placed inline rather than through Explode, so each one can damage
            // nearby enemies.
            for (uint k = 0; k < NUM_EXPLOSIONS; k++) {
                Explosion e = new Explosion(Scene, Vector2.Zero);
                Vector2 position = Bounds.Center;
                position += Scene.Game.Random.GaussianRandomVector2() * EXPLOSION_POSITION_STD_DEV;
                e.MoveCenterTo(position);
                Scene.BackgroundObjects.Add(e);
                // This uses an index loop with Count read every pass, so enemies added during
                // DamageHealth are also checked. This cannon's own bounds may overlap an
                // explosion, so it can be damaged again during its own death.
                for (int a = 0; a < Scene.EnemyCharacters.Count; a++) {
                    EnemyCharacter o = Scene.EnemyCharacters[a];
                    if (o.Bounds.Intersects(e.Bounds)) {
                        o.DamageHealth(DamageType.EXPLOSION);
                    }
                }
            }
        }

        public override void Update(ControlState state) {
            base.Update(state);

            fireCounter = Math.Max(fireCounter - 1, 0);
            if (fireCounter == 0) {
                Game.PlaySound(fireSound);
                Cannonball bullet = new Cannonball(Scene, Vector2.Zero,
                                                   Vector2.Zero);
                Vector2 position = Bounds.Min;
                // A flipped cannon faces right, so the barrel offset is mirrored across the sprite
                // width. For example, width 10 and X offset 0 put the barrel at Min.X + 10.
                if (FlipHorizontally) {
                    position += new Vector2(Bounds.Width - BARREL_POSITION.X,
                                            BARREL_POSITION.Y);
                }
                else {
                    position += BARREL_POSITION;
                }
                bullet.MoveCenterTo(position);
                // The ball's direction follows the way the cannon faces: +2 when it faces right
                // and -2 when it faces left.
                bullet.Velocity = new Vector2(FlipHorizontally ? 2 : -2, 0f);
                Scene.EnemyBullets.Add(bullet);

                Smoke smoke = new Smoke(Scene, Vector2.Zero);
                smoke.MoveCenterTo(position);
                Scene.BackgroundObjects.Add(smoke);

                fireCounter = FIRE_PERIOD + Game.Random.Next(FIRE_PERIOD_NOISE);
            }
        }

        /// <summary>
        /// Generate a random death message.
        /// </summary>
        /// <returns>A string containing the death message.</returns>
        public override string GenerateDeathMessage() {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
