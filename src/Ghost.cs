using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
namespace WagonAdventure
{
    /// <summary>
    /// An undead ghost that steadily chases the player with velocity noise.
    /// </summary>
    public class Ghost : EnemyCharacter
    {
        /// <summary>
        /// Sprite path on contnet manager.
        /// </summary>
        public const string SPRITE = "Graphics/ghost";

        /// <summary>
        /// Number of pixels away player needs to be for the ghost to move.
        /// </summary>
        public const float DISTANCE_THRESHOLD = 3;

        /// <summary>
        /// Speed of the ghost per update.
        /// </summary>
        public const float SPEED = 0.2f;

        /// <summary>
        /// Random additional ghost speed.
        /// </summary>
        public const float SPEED_NOISE = 0.1f;

        /// <summary>
        /// Blood spray count on hit.
        /// </summary>
        public const int BLOOD_AMOUNT = 40;

        /// <summary>
        /// Noise in the ghost position.
        /// </summary>
        public const float NOISE_AMOUNT = 0.05f;

        /// <summary>
        /// Messages when killed by a ghost.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "* was killed by a ghost.",
            "* was haunted to death.",
            "* was scared to death by a ghost.",
            "* was haunted by a ghost and died.",
            "* was overcome by a spirit.",
            "A ghost possessed * and caused his heart to stop.",
            "A ghost caused * to have a heart attack and died.",
            "A ghost caused * to have a stroke and die.",
            "A ghost scared * so bad he died of shock.",
            "A spirit possessed * and killed him."
        };

        /// <summary>
        /// Noise in velocity.
        /// </summary>
        Vector2 velocityNoise;

        /// <summary>
        /// Speed of this ghost.
        /// </summary>
        float speed;

        /// <summary>
        /// Create a ghost.
        /// </summary>
        /// <param name="scene">game scene playing the enemy</param>
        /// <param name="position">initial position for the center of the enemy</param>
        public Ghost(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(Ghost.SPRITE), position)
        {
            ScrollWithScene = false;
            // The speed ranges from 0.15 up to 0.25 per update.
            speed = SPEED + (float)Game.Random.NextDouble() * SPEED_NOISE - NOISE_AMOUNT;
            velocityNoise = Vector2.Zero;
        }

        /// <summary>
        /// Ghosts can't be hurt by projectiles.
        /// </summary>
        /// <param name="p">the projectile that hit the ghost</param>
        public override void CollideWithProjectile(Projectile p)
        {
            // do not damage the character
        }

        /// <summary>
        /// Handle death resulting from a given damage type.
        /// </summary>
        /// <param name="state">damage type causing the death</param>
        public override void Die(DamageType state)
        {
            base.Die(state);
            SprayDust(BLOOD_AMOUNT);
        }

        /// <summary>
        /// Steadily move towards the player's current position with added random velocity each update.
        /// </summary>
        /// <param name="controlState">which controls the player presses</param>
        public override void Update(ControlState controlState)
        {
            // choose a path towards the player and add velocity noise
            Vector2 v = Scene.PlayerCharacter.Bounds.Center - Bounds.Center;
            float length = v.Length();
            // Within DISTANCE_THRESHOLD pixels, Velocity keeps its previous value and no new noise
            // is added. This check also avoids dividing by a zero length.
            if (length > DISTANCE_THRESHOLD) // no need to move closer
            {
                Velocity = v * speed / length;
                // Noise builds up as a random walk and is then rescaled to the ghost's speed. The
                // final velocity is the chase direction plus a drifting direction of the same
                // size, so it can reach 2 * speed or cancel to zero.
                velocityNoise += RandomExtensions.GaussianRandomVector2(Game.Random) * NOISE_AMOUNT;
                length = velocityNoise.Length();
                if (length > 0) velocityNoise = velocityNoise * speed / length;
                Velocity += velocityNoise;
            }
            // The base update uses the new Velocity, so velocity must be set first. The clamp runs
            // afterward, so the move just made is kept inside the play area.
            base.Update(controlState);
            // no getting stuck in the walls, floors, and ceilings
            ConstrainToPlayArea();
        }

        /// <summary>
        /// Generate a death message for when the ghost kills the player.
        /// </summary>
        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }

    } // end of class Ghost
} // end of namespace WagonAdventure
