/*
 * Supplies ScrollingEnemySpawner with new Squirrel enemies created at the origin, and passes p
 * through unchanged.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class Squirrels : ScrollingEnemySpawner
    {
        public Squirrels(ActionScene scene, double p)
            : base(scene, p)
        { }

        public override EnemyCharacter Spawn()
        {
            return new Squirrel(Scene, Vector2.Zero);
        }
    }
}
