/*
 * Swarming spawner for bears: p and num go straight to the base, and each Spawn call returns
 * Bear.Random at the origin.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	public class Bears : SwarmingEnemySpawner
	{
		public Bears(ActionScene scene, double p, int num) : base(scene, p, num)
		{
		}
		
		public override EnemyCharacter Spawn()
		{
			return Bear.Random(Scene, Vector2.Zero);
		}
	}
}
