/*
 * Places debris enemies at the right edge of the play area on a randomized timer. Update counts a
 * frame counter down to zero, and GenerateDebris then reloads it as period plus random noise and
 * adds one of three layouts to the scene's enemy list: one large piece at the top or bottom, one
 * small piece centered vertically, or two small pieces at top and bottom.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;


namespace WagonAdventure
{
	public class AvalancheDebris : ActionSceneComponent
	{
		private int period;

		private int periodNoise;

		private int debrisCounter;

		public AvalancheDebris(ActionScene scene, int period, int periodNoise) 
			: base(scene)
		{
			this.period = period;
			this.periodNoise = periodNoise;
			// The first wave waits exactly one period, with no noise added.
			debrisCounter = period;
		}

		public void GenerateDebris()
		{
			// The counter is reloaded first, so the next wave is at least period updates away,
			// plus random noise.
			debrisCounter = period + Game.Random.Next(periodNoise);
			if (Game.Random.Next(2) == 1)
			{
				LargeDebris debris = new LargeDebris(Scene, Vector2.Zero);
				if (Game.Random.Next(2) == 1)
				{
					debris.MoveTo(new Vector2(Scene.PlayArea.Max.X, Scene.PlayArea.Min.Y));
				}
				else
				{
					// Subtracting the height keeps the bottom piece inside the play area instead
					// of hanging below it.
					debris.MoveTo(new Vector2(Scene.PlayArea.Max.X, Scene.PlayArea.Max.Y - debris.Bounds.Height));
				}
				Scene.EnemyCharacters.Add(debris);
			}
			else
			{
				int side = Game.Random.Next(2);
				if (side == 1)
				{
					SmallDebris debris = new SmallDebris(Scene, Vector2.Zero);
					debris.MoveTo(new Vector2(Scene.PlayArea.Max.X, 
							Scene.PlayArea.Center.Y - debris.Bounds.Height / 2f));
					Scene.EnemyCharacters.Add(debris);
				}
				else
				{
					SmallDebris debris = new SmallDebris(Scene, Vector2.Zero);
					debris.MoveTo(new Vector2(Scene.PlayArea.Max.X, Scene.PlayArea.Min.Y));
					Scene.EnemyCharacters.Add(debris);
					debris = new SmallDebris(Scene, Vector2.Zero);
					debris.MoveTo(new Vector2(Scene.PlayArea.Max.X, 
							Scene.PlayArea.Max.Y - debris.Bounds.Height));
					Scene.EnemyCharacters.Add(debris);
				}
			}
		}

		public override void Update(ControlState state)
		{
			// Clamped at zero so the counter never goes negative; GenerateDebris reloads it.
			debrisCounter = Math.Max(debrisCounter - 1, 0);
			if (debrisCounter == 0)
			{
				GenerateDebris();
			}
			base.Update(state);

		}
	}
}
