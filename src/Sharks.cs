/*
 * Scrolling spawner that passes p to its base and creates each shark at the origin.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	public class Sharks : ScrollingEnemySpawner
	{
		public Sharks(ActionScene scene, double p) : base(scene, p)
		{
		}
		
		public override EnemyCharacter Spawn()
		{
			return new Shark(Scene, Vector2.Zero);
		}
	}
}
