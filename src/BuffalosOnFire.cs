/*
 * Spawner for the scrolling stage that turns out a BuffaloOnFire each time, with the spawn chance
 * p handed to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class BuffalosOnFire : ScrollingEnemySpawner
    {
        public BuffalosOnFire(ActionScene scene, double p)
            : base(scene, p)
        {
        }

        public override EnemyCharacter Spawn()
        {
            // The buffalo is made at the origin and handed back to the caller.
            return new BuffaloOnFire(Scene, Vector2.Zero);
        }
    }
}
