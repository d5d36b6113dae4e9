using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Spawns big meteoroids.
    /// </summary>
    public class Meteoroids : ScrollingEnemySpawner
    {
        /// <summary>
        /// Constructs a new spawner for big meteoroids.
        /// </summary>
        /// <param name="scene">Scene the spawner belongs to.</param>
        /// <param name="p">Spawning probability.</param>
        public Meteoroids(ActionScene scene, double p)
            : base(scene, p, true) {
            
        }

        public override EnemyCharacter Spawn() {
            // The enemy is made at the origin, and the base spawner is expected to place it.
            return new BigMeteoroid(Scene, Vector2.Zero);
        }
    }
}
