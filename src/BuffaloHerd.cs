/*
 * Supplies Buffalo enemies to the scrolling spawner base and passes p through unchanged.
 */
using Microsoft.Xna.Framework;


namespace WagonAdventure
{
	public class BuffaloHerd : ScrollingEnemySpawner
	{
		public BuffaloHerd(ActionScene scene, double p)
			: base(scene, p)
		{
		}

		public override EnemyCharacter Spawn()
		{
			return new Buffalo(Scene, Vector2.Zero);
		}
	}
}
