/*
 * A stationary enemy with 30 health that ignores contact with the player. Every FIRE_PERIOD
 * updates it plays a laser sound and sprays a fan of LaserBlasts leftward from a point on its left
 * edge. When it dies, the base death logic runs first, then Explode is asked for NUM_EXPLOSIONS
 * explosions spread by EXPLOSION_POSITION_STD_DEV.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class Satellite : EnemyCharacter {
        /* SATELLITE:
         * The Satellite fires a spray of bullets to the left. */

        public const string SPRITE = "Graphics/satellite";
        public const string FIRE_SOUND = "Sounds/laser";
        public static readonly Vector2 BARREL_POSITION = new Vector2(0, 25);
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "* cut himself on a sharp edge of the machine and bled to death.",
            "* died in a collision with the machine.",
            "The machine collided with *, killing him.",
            "A pokey bit of the machine stabbed *, killing him.",
            "A sharp edge of the machine cut *, killing him.",
            "* died after colliding with the machine.",
            "* was killed by the machine.", "The machine killed *.",
            "The machine shot * with a laser at close range.",
            "* was shot by a laser at close range."
        };
        public const int FIRE_PERIOD = 40;
        public const int HEALTH = 30;
        public const int BULLET_SPEED = 1;
        public const int NUM_EXPLOSIONS = 6;
        public const float EXPLOSION_POSITION_STD_DEV = 5f;

        SoundEffect fireSound;
        /// <summary>
        /// Counts the updates left until the next volley. It starts at FIRE_PERIOD and Math.Max
        /// keeps it from going below zero, so volleys land on the 40th update and every 40th after
        /// that.
        /// </summary>
        int fireCounter;

        public Satellite(ActionScene scene, Vector2 position)
        : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position) {
            ScrollWithScene = false;
            fireSound = scene.Game.LoadSound(FIRE_SOUND);
            fireCounter = FIRE_PERIOD;
            Health = HEALTH;
        }

        public override void CollideWithCharacter(PlayerCharacter c) {
        }

        public override void Die(DamageType state) {
            /* Death effects */
            base.Die(state);
            Explode(NUM_EXPLOSIONS, EXPLOSION_POSITION_STD_DEV);
        }

        public override void Update(ControlState controlState) {
            fireCounter = Math.Max(fireCounter - 1, 0);
            if (fireCounter == 0) {
                Game.PlaySound(fireSound);
                // Atan2(0, -1) is pi, which points along negative X.
                double baseAngle = Math.Atan2(0, -1);  // Left
                // spread is 5 to 8 and baseSpread is 6 to 9. The loop runs spread + 1 times, so
                // each volley has 6 to 9 shots.
                int spread = Game.Random.Next(4) + 5;
                int baseSpread = Game.Random.Next(4) + 6;
                for (int i = 0; i <= spread; ++i) {
                    // Shots are spaced pi / baseSpread apart and centered on pi. For example, with
                    // spread 6 and baseSpread 6, the seven offsets run from -pi/2 to +pi/2 in
                    // steps of pi/6, covering a half circle facing left.
                    double angle = baseAngle + Math.PI * (i - (double)spread / 2)
                        / baseSpread;
                    Vector2 velocity = new Vector2((float)Math.Cos(angle),
                        (float)Math.Sin(angle));
                    velocity *= BULLET_SPEED;
                    LaserBlast fire = new LaserBlast(Scene, Vector2.Zero, velocity);
                    // BARREL_POSITION is measured from the top-left corner, so shots leave from
                    // the left edge, 25 units down.
                    fire.MoveCenterTo(Bounds.Min + BARREL_POSITION);
                    Scene.EnemyBullets.Add(fire);
                }
                fireCounter = FIRE_PERIOD;
            }
            base.Update(controlState);
        }

        public override string GenerateDeathMessage() {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
