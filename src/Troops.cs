using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	///<summary>A spawner of soldiers.</summary>
	public class Troops : ActionSceneComponent
	{
		///<summary>The chance that a soldier is accompanided by a cannon.</summary>
		public const double CANNON_P = 0.2;

		///<summary>The a corpse will spawn instead of a soldier.</summary>
		public const double CORPSE_P = 0.2;

		/// <summary>The probability per update that a soldier will spawn if the player is not moving.</summary>
		private double p;

		///<summary>Whether or not the soldiers are confederate.</summary>
		private bool confederate;

		/// <summary>Creates Troops.</summary>
		/// <param name='scene'>The scene that this object belongs to.</param>
		/// <param name='p'>The probability per update that a soldier will spawn if the player is not moving.</param>
		/// <param name='confederate'>Whether or not the soldiers are confederate.</param>
		public Troops(ActionScene scene, double p, bool confederate) : base(scene)
		{
			this.p = p;
			this.confederate = confederate;
		}

		/// <summary>Gets or sets the probability per update that a soldier will spawn if the player is not moving.</summary>
		/// <value>The probability per update that a soldierwill spawn if the player is not moving.</value>
		public double EnemyP
		{
			get { return p; }
			set { p = value; }
		}

		///<summary>Gets or sets whether or not the objects are confederate.</summary>
		///<value>Whether or not the soldiers are confederate.</value>
		public bool Confederate
		{
			get { return confederate; }
			set { confederate = value; }
		}

		public override void Update(ControlState state)
		{
			float scrollSpeed = Scene.ScrollingVelocity.Length();
			float randomY;
			
			// With the player stopped, a spawn fires with chance p per update; otherwise the
			// chance grows with scroll speed, e.g. p = 0.01 at speed 1 gives about 1%, at speed 2
			// about 2%. Operator precedence groups the first two tests together before the ||.
			if (scrollSpeed == 0.0f && Game.Random.NextDouble() < p || Game.Random.NextDouble() > 1.0 - p * scrollSpeed)
			{
				if (Game.Random.NextDouble() < CANNON_P)
				{
					EnemyCharacter troop;
					if (!confederate)
					{
						troop = new CannonUnionTroop(Scene, Vector2.Zero);
					}
					else
					{
						troop = new CannonConfederateTroop(Scene, Vector2.Zero);
					}
					
					EnemyCharacter cannon = new Cannon(Scene, Vector2.Zero, confederate);
					// The random Y leaves room for the troop and the cannon stacked beneath it, so
					// both stay inside the play area.
					randomY = (float) Game.Random.NextDouble() * (Scene.PlayArea.Height - troop.Bounds.Height - cannon.Bounds.Height) + Scene.PlayArea.Min.Y;
					troop.MoveTo(new Vector2(Scene.PlayArea.Max.X, randomY));
					// The cannon is placed directly under the troop, both at the right edge of the
					// play area.
					cannon.MoveTo(new Vector2(Scene.PlayArea.Max.X, randomY + troop.Bounds.Height));
					
					// The pair is added together or not at all; if either would overlap an
					// existing enemy, both are dropped for this update.
					if (!Scene.EnemyCharacters.Any(ot => ot.Bounds.Intersects(troop.Bounds)) && !Scene.EnemyCharacters.Any(ot => ot.Bounds.Intersects(cannon.Bounds)))
					{
						Scene.EnemyCharacters.Add(troop);
						Scene.EnemyCharacters.Add(cannon);
					}
				}
				else if (Game.Random.NextDouble() < CORPSE_P)
				{
					BackgroundObject corpse;
					// Corpses pick either side at random, regardless of the confederate setting;
					// the two flags are random too, the second true one time in ten.
					if (Game.Random.Next(2) != 0)
					{
						corpse = new ConfederateTroopCorpse(Scene, Vector2.Zero, Game.Random.Next(2) == 0, Game.Random.Next(10) == 0);
					}
					else
					{
						corpse = new UnionTroopCorpse(Scene, Vector2.Zero, Game.Random.Next(2) == 0, Game.Random.Next(10) == 0);
					}
					Scene.PlaceRightOfPlayArea(corpse);
					Scene.BackgroundObjects.Add(corpse);
				}
				else
				{
					EnemyCharacter troop;

					if (!confederate)
					{
						troop = new UnionTroop(Scene, Vector2.Zero);
					}
					else
					{
						troop = new ConfederateTroop(Scene, Vector2.Zero);
					}
					Scene.PlaceRightOfPlayArea(troop);

					// A lone troop that would overlap an existing enemy is discarded rather than
					// moved.
					if (!Scene.EnemyCharacters.Any(os => os.Bounds.Intersects(troop.Bounds)))
					{
						Scene.EnemyCharacters.Add(troop);
					}
				}
			}

			// The base update runs after spawning, so new enemies are present before other
			// components act.
			base.Update(state);
		}
	}
}
