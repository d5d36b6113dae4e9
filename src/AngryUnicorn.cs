/*
 * Sets up a unicorn variant whose horizontal speed is randomised around a given value.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class AngryUnicorn : Unicorn
    {
        public AngryUnicorn(ActionScene scene, Vector2 position, float speed) :
            base(scene, position)
        {
            // Adds a uniform jitter in [-0.25, 0.25) to the speed. For example, a speed of 2 gives
            // 1.75 up to just under 2.25. This replaces the base unicorn's fixed velocity of (1,
            // 0).
            Velocity = new Vector2(speed + (float)(0.5 * Game.Random.NextDouble()) - 0.25f, 0.0f);
        }
    }
}
