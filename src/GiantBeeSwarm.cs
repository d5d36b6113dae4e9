/*
 * Spawns giant bees at the left edge of the display at a random height, with a per-update chance
 * that grows with scroll speed. Any bee landing within DISTANCE_THRESHOLD of an enemy is dropped.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	public class GiantBeeSwarm : ActionSceneComponent
	{
		public const float DISTANCE_THRESHOLD = 35;
		private double p;
		
		public GiantBeeSwarm(ActionScene scene, double p) : base(scene)
		{
			this.p = p;
		}
		public override void Update(ControlState state)
		{
			// NextDouble is below 1, so this passes with chance p times speed. With p 0.01 and
			// speed 2 the threshold is 0.98, about 2%; a stationary scene never spawns.
			if (Game.Random.NextDouble() > 1 - p * Scene.ScrollingVelocity.Length())
			{
				Bee enemy = new Bee(Scene, Vector2.Zero);
				enemy.MoveTo(new Vector2(Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y + (float)Game.Random.NextDouble() * Game.DisplayArea.Height));
				if (!Scene.EnemyCharacters.Any(ob => ob.Bounds.Distance(enemy.Bounds) < DISTANCE_THRESHOLD))
					Scene.EnemyCharacters.Add(enemy);
			}
			
			base.Update(state);
		}
	}
}
