/*
 * Scene component that, with a probability tied to the scroll speed, adds a burning wolf left of
 * the play area. It does so only when no WolfOnFire is already present.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	public class WolvesOnFire : ActionSceneComponent
	{
		private double p;

		public WolvesOnFire(ActionScene scene, double p)
			: base(scene)
		{
			this.p = p;
		}

		public double EnemyP
		{
			get
			{
				return p;
			}
			set
			{
				p = value;
			}
		}

		public override void Update(ControlState state)
		{
			float v = Scene.ScrollingVelocity.Length();
			// A stationary scene spawns with chance p per update. Otherwise the chance is p times
			// the scroll speed, so p 0.01 at speed 2 gives 0.02.
			if ((v == 0 && Game.Random.NextDouble() < p) ||
				Game.Random.NextDouble() > 1 - p * v)
			{
				if (Scene.EnemyCharacters.Count(ow => ow is WolfOnFire) == 0)
				{
					EnemyCharacter spawnedEnemy = new WolfOnFire(Scene, Vector2.Zero);
					Scene.PlaceLeftOfPlayArea(spawnedEnemy);
					Scene.EnemyCharacters.Add(spawnedEnemy);
				}
			}

			base.Update(state);
		}
	}
}
