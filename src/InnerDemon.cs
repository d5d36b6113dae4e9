/*
 * An enemy that homes in on the player with a wandering random drift, and whose colour shifts with
 * that drift. Each update it aims at the player, adds a renormalized noise vector to its velocity
 * and recolours its tint. Draw uses that tint in place of the base drawing. On death it scatters
 * randomly coloured particles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    public class InnerDemon : EnemyCharacter
    {
        public const string SPRITE = "Graphics/innerdemon";

        public readonly static string[] DEATH_MESSAGES = new string[] {
            "* was consumed by his inner demons.",
            "*'s psyche was destroyed by his inner demons.",
            "*'s mind was destroyed by his inner demons.",
            "* was driven insane by inner demons.",
            "* was conquered by his inner demons.",
            "*'s inner demons destroyed his mind.",
            "*'s inner demons drove him insane.",
            "*'s inner demons ate his mind.",
            "*'s inner demons consumed him.",
            "*'s inner demons overtook him."
        };

        /// <summary>
        /// Within this many units of the player's centre, Update stops steering and leaves Velocity
        /// as it was.
        /// </summary>
        public const float DISTANCE_THRESHOLD = 3;

        public const float SPEED = 0.25f;

        public const float NOISE_AMOUNT = 0.05f;

        public const int PARTICLE_AMOUNT = 40;

        /// <summary>
        /// A random-walk drift kept between updates; after the first steer its length is always
        /// SPEED.
        /// </summary>
        Vector2 velocityNoise;

        /// <summary>
        /// Red stays 255 from White, while green and blue follow the drift.
        /// </summary>
        Color tint;


        public InnerDemon(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE),
                   position) {
            ScrollWithScene = false;
            velocityNoise = Vector2.Zero;
            tint = Color.White;
        }

        public override void Die(DamageType state) {
            base.Die(state);
            for (int k = 0; k < PARTICLE_AMOUNT; k++) {
                // Forty one-particle sprays, each with its own colour; Next(256) gives 0 to 255
                // per channel.
                Spray(1, new Color(Game.Random.Next(256), Game.Random.Next(256),
                                   Game.Random.Next(256)));
            }
        }

        public override void Update(ControlState controlState) {
            BoundingRectangle player = Scene.PlayerCharacter.Bounds;
            Vector2 distance = player.Center;
            distance -= Bounds.Center;

            float length = distance.Length();
            if (length > DISTANCE_THRESHOLD) {
                // Unit direction times SPEED, so the chase speed is 0.25 at any distance; the
                // length > 3 check guards the division.
                Velocity = distance * SPEED / length;
                velocityNoise += Game.Random.GaussianRandomVector2() *
                    NOISE_AMOUNT;
                length = velocityNoise.Length();
                if (length > 0f) {
                    // Renormalizing means the drift only turns and never grows, so the total speed
                    // ranges from 0 (drift opposite the chase) to 0.5 (drift aligned with it).
                    velocityNoise = velocityNoise * SPEED / length;
                }
                // Drift X lies in [-0.25, 0.25], so X/0.5 + 0.5 maps it onto [0, 1]: X = 0.25
                // gives 255, 0 gives 127 and -0.25 gives 0.
                tint.G = (byte) (255f * (velocityNoise.X / 0.5f + 0.5f));
                tint.B = (byte) (255f * (velocityNoise.Y / 0.5f + 0.5f));
                Velocity += velocityNoise;
            }

            base.Update(controlState);
        }

        public override void Draw(SpriteBatch spriteBatch) {
            // Only the tinted sprite is drawn at the top-left corner, so the tint computed in
            // Update is what shows.
            spriteBatch.Draw(Sprite, Bounds.Min, tint);
        }

        public override string GenerateDeathMessage() {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
