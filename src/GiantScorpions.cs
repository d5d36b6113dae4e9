/*
 * Scrolling spawner that passes p to its base and creates each giant scorpion at the origin.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	public class GiantScorpions : ScrollingEnemySpawner
	{
		public GiantScorpions(ActionScene scene, double p) : base(scene, p)
		{
		}
		
		public override EnemyCharacter Spawn()
		{
			return new GiantScorpion(Scene, Vector2.Zero);
		}
	}
}
