/*
 * Makes a wagon that moves at half the speed input would give and adds a random wandering drift
 * every update. The drift switches between a slow and a fast state with small per-update
 * probabilities. Its direction follows a random walk that stays normalised. The wagon is kept
 * inside the play area afterwards.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class DrunkenWagon : Wagon
    {
        public const float SLOW_FACTOR = 0.5f;
        private const float FAST_STUMBLE_SPEED = 0.4f;
        private const float SLOW_STUMBLE_SPEED = 0.1f;
        private const float FAST_STUMBLE_P = 0.01f;
        private const float SLOW_STUMBLE_P = 0.02f;
        private const float STUMBLE_DIRECTION_NOISE = 0.25f;

        /// <summary>
        /// Unit vector for the current drift direction; it is kept non-zero so normalising is
        /// defined.
        /// </summary>
        private Vector2 stumbleDirection;
        private bool fastStumble;

        public DrunkenWagon(ActionScene scene, Vector2 position)
            : base(scene, position)
        {
            // Redraws until the random vector is non-zero, because normalising a zero vector is
            // undefined.
            do
            {
                stumbleDirection = Game.Random.GaussianRandomVector2();
            } while (stumbleDirection.LengthSquared() == 0);
            stumbleDirection.Normalize();

            fastStumble = false;
        }

        public override void Update(ControlState state)
        {
            Vector2 old = Bounds.Min;

            base.Update(state);

            // Averages the old and new positions with weights of 0.5 each, halving the movement
            // base.Update produced. For example, a move from x = 10 to x = 14 ends at x = 12.
            MoveTo(old * SLOW_FACTOR + Bounds.Min * SLOW_FACTOR);

            // The fast state ends with chance 0.02 per update. The slow state becomes fast with
            // chance 0.01 per update.
            if (fastStumble)
            {
                fastStumble = !(Game.Random.NextDouble() < SLOW_STUMBLE_P);
            }
            else
            {
                fastStumble = Game.Random.NextDouble() < (FAST_STUMBLE_P);
            }

            do
            {
                // Nudges the direction by Gaussian noise so it drifts gradually instead of
                // jumping.
                stumbleDirection += STUMBLE_DIRECTION_NOISE * Game.Random.GaussianRandomVector2();
            } while (stumbleDirection.LengthSquared() == 0);
            stumbleDirection.Normalize();
            MoveBy(stumbleDirection * (fastStumble ? FAST_STUMBLE_SPEED : SLOW_STUMBLE_SPEED));

            // The drift could push the wagon out of bounds, so it is clamped last.
            ConstrainToPlayArea();
        }
    }
}
