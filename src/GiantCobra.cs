/*
 * Defines a snake enemy that creeps toward the player and periodically spits venom aimed at the
 * player. Each update sets the velocity to a fixed-speed vector toward the player's centre and
 * counts down fireCounter. At zero, the cobra plays a sound, spawns venom at its mouth heading for
 * the player, adds it to the enemy bullets, and resets the counter with fresh noise. The velocity
 * and any shot are set before base.Update, and the cobra is then kept inside the play area.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class GiantCobra : Animal
    {
        /// <summary>
        /// Offset from the sprite's top-left corner; its X is mirrored against the width when the
        /// sprite is flipped.
        /// </summary>
        public static readonly Vector2 MOUTH_POSITION = new Vector2(1.5f, 2);

        public const string SPRITE = "Graphics/giantcobra";

        public const string FIRE_SOUND = "Sounds/arrow";

        public const float SPEED = 0.05f; // pixels per millisecond

        public const int FIRE_PERIOD = 60; // milliseconds

        public const int FIRE_PERIOD_NOISE = 60; // milliseconds

        public const int HEALTH = 5;

        private SoundEffect fireSound;

        private int fireCounter;

        public GiantCobra(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(GiantCobra.SPRITE), position, 1)
        {
            this.Health = GiantCobra.HEALTH;

            this.ScrollWithScene = true;

            // First shot lands FIRE_PERIOD plus up to FIRE_PERIOD_NOISE-1 updates in, so several
            // cobras don't fire in lockstep.
            this.fireCounter = this.Game.Random.Next(GiantCobra.FIRE_PERIOD_NOISE) + GiantCobra.FIRE_PERIOD;

            fireSound = scene.Game.LoadSound(GiantCobra.FIRE_SOUND);
        }

        public static readonly string[] DEATH_MESSAGES = new string[] { "A giant cobra killed *.", "A giant cobra bit *, killing him.", "A giant cobra wrapped itself around * and crushed him.", "* was killed by a giant cobra.", "* felt the venom wash over his body.  His vision blurred and fell down and died.", "* died of snakebite.", "* died after a giant cobra bit him.", "* died from snake venom after a giant cobra bit him.", "A giant cobra bit and killed *.", "A giant cobra bit * on his rear.  The venom traveled a short distance to his spinal cord, paralyzinging him while the snake ate him." };

        /// <summary>
        /// Empty override, so touching the player has no effect here.
        /// </summary>
        public override void CollideWithCharacter(PlayerCharacter c)
        {
        }

        public override void Update(ControlState state)
        {
            // The raw offset from the cobra's centre to the player's centre; it is normalised
            // below.
            this.Velocity = this.Scene.PlayerCharacter.Bounds.Center - this.Bounds.Center;

            // Skips normalising when the centres coincide, which avoids dividing by zero and
            // leaves the velocity at zero.
            if (this.Velocity.Length() != 0)
            {
                // Rescales to length SPEED. Example: an offset of (30,40) has length 50 and
                // becomes (0.03,0.04).
                this.Velocity = this.Velocity * GiantCobra.SPEED / this.Velocity.Length();
            }

            fireCounter = Math.Max(fireCounter - 1, 0);

            if (fireCounter == 0)
            {
                this.Game.PlaySound(fireSound);

                CobraVenom venom = new CobraVenom(this.Scene, Vector2.Zero, Vector2.Zero);

                Vector2 position = GiantCobra.MOUTH_POSITION;

                if (this.FlipHorizontally)
                {
                    BoundingRectangle bounds = this.Bounds;

                    // Mirrors the mouth for a flipped sprite. Example: with a width of 10, X 1.5
                    // becomes 8.5.
                    position = new Vector2(bounds.Width - position.X, position.Y);
                }

                // The venom is created at the origin, then centred on the mouth point in scene
                // coordinates.
                venom.MoveCenterTo(Bounds.Min + position);

                venom.Velocity = this.Scene.PlayerCharacter.Bounds.Center - venom.Bounds.Center;

                if (venom.Velocity.Length() != 0)
                {
                    // Normalised to speed 2, aimed at the player's centre at the moment of firing;
                    // it is skipped if the distance is zero.
                    venom.Velocity = venom.Velocity * 2 / venom.Velocity.Length();
                }

                this.Scene.EnemyBullets.Add(venom);

                // The next shot comes FIRE_PERIOD to FIRE_PERIOD+FIRE_PERIOD_NOISE-1 updates
                // later, which is 60 to 119.
                this.fireCounter = GiantCobra.FIRE_PERIOD + this.Game.Random.Next(GiantCobra.FIRE_PERIOD_NOISE);
            }

            base.Update(state);

            this.ConstrainToPlayArea();
        }

        public override string GenerateDeathMessage()
        {
            return GiantCobra.DEATH_MESSAGES[this.Game.Random.Next(GiantCobra.DEATH_MESSAGES.Length)];
        }
    }
}
