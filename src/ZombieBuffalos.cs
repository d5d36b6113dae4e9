using Microsoft.Xna.Framework;

namespace WagonAdventure {
    /// <summary>
    /// Spawns zombie buffalos over time.
    /// </summary>
    public class ZombieBuffalos : SwarmingEnemySpawner {
        #region Constructors
        /// <summary>
        /// A zombie herd.
        /// </summary>
        public ZombieBuffalos(ActionScene scene, double zombieP, int numZombies)
            : base(scene, zombieP, numZombies) {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns a zombie buffalo.
        /// </summary>
        public override EnemyCharacter Spawn() {
            // Each zombie is built at the origin. The spawner base has to place it.
            return new ZombieBuffalo(Scene, Vector2.Zero);
        }
        #endregion
    }
}
