/*
 * Each update, with chance p, adds one coyote that enters from one side of the safe play area and
 * runs toward the other side at speed 1.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	public class SwarmingCoyotes : ActionSceneComponent
	{
		private double p;
		
		public SwarmingCoyotes(ActionScene scene, double p) : base(scene)
		{
			this.p = p;
		}
		public override void Update(ControlState state)
		{
			if (Game.Random.NextDouble() > 1 - p)
			{
				// Next(2) returns 0 or 1 with equal chance: 1 places the coyote right of the safe
				// area moving left, and 0 places it left moving right.
				if (Game.Random.Next(2) == 1)
				{
					Coyote enemy = new Coyote(Scene, Vector2.Zero);
					Scene.PlaceRightOfSafePlayArea(enemy);
					enemy.Velocity = new Vector2(-1, 0);
					Scene.EnemyCharacters.Add(enemy);
				}
				else
				{
					Coyote enemy = new Coyote(Scene, Vector2.Zero);
					Scene.PlaceLeftOfSafePlayArea(enemy);
					enemy.Velocity = new Vector2(1, 0);
					Scene.EnemyCharacters.Add(enemy);
				}
			}
			
			base.Update(state);
		}
	}
}
