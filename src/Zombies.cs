/*
 * Supplies new Zombie instances, created at the origin, to a SwarmingEnemySpawner that is given
 * the spawn probability and the zombie count.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public class Zombies : SwarmingEnemySpawner
    {
        public Zombies(ActionScene scene, double zombieP, int numZombies)
            : base(scene, zombieP, numZombies)
        {
        }

        public override EnemyCharacter Spawn()
        {
            return new Zombie(Scene, Vector2.Zero);
        }
    }
}
