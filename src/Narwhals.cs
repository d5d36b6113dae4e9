/*
 * Supplies ScrollingEnemySpawner with new Narwhal enemies created at the origin, and passes p
 * through unchanged.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class Narwhals : ScrollingEnemySpawner
    {
        public Narwhals(ActionScene scene, double p)
            : base(scene, p)
        { }

        public override EnemyCharacter Spawn()
        {
            return new Narwhal(Scene, Vector2.Zero);
        }
    }
}
