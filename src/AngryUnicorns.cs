/*
 * Spawner whose spawns are AngryUnicorn enemies, each built at the origin with -1.5 as its last
 * argument.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	public class AngryUnicorns : ScrollingEnemySpawner
	{
		public AngryUnicorns(ActionScene scene, double p)
			: base(scene, p)
		{
		}

		public override EnemyCharacter Spawn()
		{
			return new AngryUnicorn(Scene, Vector2.Zero, -1.5f);
		}
	}
}
