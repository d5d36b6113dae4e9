/*
 * A river boulder that moves only vertically, at the given speed. When destroyed it scatters
 * FordingBoulderDebris into the scene's background objects.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class FordingRiverBoulder : RiverBoulder
    {
        // Methods

        public FordingRiverBoulder(ActionScene scene, Vector2 position, float velocity)
            : base(scene, position)
        {
            Velocity = new Vector2(0.0f, velocity);
        }

        public override void ExplodeIntoDust()
        {
            Vector2 p = Bounds.Center;
            // Every debris piece starts from the same point: the centre shifted half a pixel up
            // and to the left.
            p.X -= 0.5f;
            p.Y -= 0.5f;

            for (int i = 0; i < RiverBoulder.PARTICLE_AMOUNT; ++i)
            {
                // add debris
                Scene.BackgroundObjects.Add(new FordingBoulderDebris(Scene, p));
            }
        }
    }
}
