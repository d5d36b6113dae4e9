/*
 * Supplies new Skunk instances, created at the origin, to a ScrollingEnemySpawner that is given
 * probability p.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Skunks : ScrollingEnemySpawner
    {
		public Skunks(ActionScene scene, double p) 
            : base(scene, p)
		{
		}

		public override EnemyCharacter Spawn()
        {
            return new Skunk(Scene, Vector2.Zero);
        }
    }
}
