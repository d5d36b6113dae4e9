/*
 * Defines an animal enemy that alternates between standing still and lunging straight at the
 * player. On each Update, a stopped spider starts moving with probability MOVE_P and a moving one
 * slows with probability STOP_MOVING_P. It then moves and bounces off both axes. It does nothing
 * on contact with the player, and its death text is picked at random from a fixed list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Like a regular spider but 10x as big.
    /// It shuffles back and forth abruptly.
    /// </summary>
    public class GiantSpider
        : Animal
    {
        /// <summary>
        /// GenerateDeathMessage picks one of these ten lines with equal chance.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = { 
            "* was killed by a giant spider.",
            "A giant spider bit * in the face, instantly sending deadly poison into his brain.",
            "The spider bite injected powerful neurotoxins into *'s body, killing him.",
            "* died from a very large spider bite.",
            "A giant spider killed *.",
            "* had always been afraid of spiders, making his death paticularly unpleasant.",
            "The giant spider crushed * under its eight legs.",
            "The spider bite instantly sent * into shock.  Moments later the poweful poison reached his brain, killing him.",
            "The spider bit * in the leg, giving him ample time to scream in pain as the poison slowly worked its way into his brain.",
            "* died from from the powerful poison in the spider bite."
        };

        public const string SPRITE = "Graphics/spider";

        public const int HEALTH = 3;

        public const float STOP_MOVING_P = 0.05f;

        public const float MOVE_P = 0.1f;

        public const float SPEED = 1f;
        
        /// <summary>
        /// A stopped spider keeps a tiny velocity of this length instead of zero, so its heading is
        /// preserved.
        /// </summary>
        public const float STOPPED_SPEED = 0.001f;

        public const int FOOD_AMOUNT = 1;

        private bool stopped;

        public GiantSpider(ActionScene scene, Vector2 position)
            : base(
            scene,
            scene.Game.Content.Load<Texture2D>(SPRITE), 
            position,
            FOOD_AMOUNT)
        {
            // The spider does not drift with the scrolling background, so it keeps its own
            // position on screen.
            this.ScrollWithScene = false;
            // Starts at rest, so its first lunge waits for a MOVE_P roll.
            this.stopped = true;
            this.Health = HEALTH;

            // Random.Next(2) == 1 mirrors the sprite half of the time.
            this.FlipHorizontally = this.Game.Random.Next(2) == 1;
        }

        /// <summary>
        /// Overridden to an empty body, so touching the player triggers no reaction from the spider
        /// itself.
        /// </summary>
        public override void CollideWithCharacter(PlayerCharacter c)
        {
            // Do nothing!
        }

        public override void Update(ControlState controlState)
        {
            // Stop spider or make it move.
            if (this.stopped
                && this.Game.Random.NextDouble() < MOVE_P)
            {
                // Direction from the spider to the player, taken once at the moment the lunge
                // starts. The spider does not steer afterwards.
                Vector2 v = this.Scene.PlayerCharacter.Bounds.Center - this.Bounds.Center;
                // When both centres coincide the vector has length zero. Dividing by zero would
                // give NaN, so the old velocity is kept instead.
                if (v.Length() != 0)
                {
                    // Normalises to length SPEED. For example, v = (3, 4) has length 5, giving
                    // (0.6, 0.8).
                    this.Velocity = v * SPEED / v.Length();
                }

                // On average a stopped spider waits 1 / MOVE_P = 10 updates to move, and a moving
                // one runs 1 / STOP_MOVING_P = 20 updates before stopping.
                this.stopped = false;
            }
            else if (!this.stopped
                && this.Game.Random.NextDouble() < STOP_MOVING_P)
            {
                if (this.Velocity.Length() != 0)
                {
                    // Scales the velocity down to length STOPPED_SPEED without changing its
                    // direction. For example, (0.6, 0.8) becomes (0.0006, 0.0008).
                    this.Velocity = this.Velocity * STOPPED_SPEED / this.Velocity.Length();
                }

                this.stopped = true;
            }

            base.Update(controlState);

            // Runs after base.Update on every frame, whether or not the spider changed state.
            this.BounceY();
            this.BounceX();
        }

        public override string GenerateDeathMessage()
        {
            // Random.Next(Length) yields an index from 0 to Length - 1, so every entry can be
            // chosen.
            return DEATH_MESSAGES[this.Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
