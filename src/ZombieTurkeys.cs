/*
 * Spawn builds each zombie turkey at Vector2.Zero. The probability and count pass unchanged to the
 * base spawner.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure {
    public class ZombieTurkeys : SwarmingEnemySpawner {
        public ZombieTurkeys(ActionScene scene, double zombieP, int numZombies)
        : base(scene, zombieP, numZombies) { }

        public override EnemyCharacter Spawn() {
            return new ZombieTurkey(Scene, Vector2.Zero);
        }
    }
}
