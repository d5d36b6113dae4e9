/*
 * Defines an animal that sets one straight-line course on its first update and keeps it afterward.
 * It solves for a time t at which flying at SPEED relative to the scene's inverse scroll velocity
 * reaches the player's center as it stands then. It sets Velocity to match, and if no positive t
 * exists it flies left.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;


namespace WagonAdventure
{
	public class Vulture : Animal
	{
		public const string SPRITE = "Graphics/vulture";

		public const int FOOD_AMOUNT = 1;

		public const float SPEED = 1.0f;

		public static readonly string[] DEATH_MESSAGES = new string[]
		{
			"* was killed by a vulture.",
			"A vulture killed *.",
			"A vulture pecked * to death.",
			"A vulture ate *, throat first.",
			"An impatient vulture ate * alive.",
			"A vulture pecked out *'s brains.",
			"The vulture thought *'s eyes tasted real good.",
			"The vulture really enjoyed eating *.",
			"In a sky burial a corpse is offered to vultures.  * was sky buried alive.",
			"The vulture normally only ate dead animals but made an exception to eat * alive.",
		};

		/// <summary>
		/// Set after the first aim so the intercept is computed only once.
		/// </summary>
		private bool aimed;

		public Vulture(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
		{
			ScrollWithScene = true;
			aimed = false;

		}

		public override void Update(ControlState state)
		{
			if (!aimed)
			{
				// get velocity
				Vector2 adjustedVelocity = -Scene.ScrollingVelocity;

				// get player position
				Vector2 targetPos = Scene.PlayerCharacter.Bounds.Center;

				// get direction
				Vector2 vector_to_target = targetPos - this.Bounds.Center;

				// solve quadratic
				float a = adjustedVelocity.LengthSquared() - SPEED * SPEED;
				// Requiring |d/t + u| = SPEED, where d is the offset and u the adjusted velocity,
				// expands to a t² + b t + c = 0, so the resulting Velocity has length SPEED.
				float b = 2 * Vector2.Dot(vector_to_target, adjustedVelocity);
				float c = vector_to_target.LengthSquared();

				// When the scroll speed equals SPEED the t² term vanishes and t = -c/b, which is
				// positive only for b < 0.
				if (a == 0)
				{
					// linear solution
					if (c != 0 && b < 0)
					{
						float t = -c / b;
						Velocity = (vector_to_target / t) + adjustedVelocity;
					}
				}
				else
				{
					// determinant
					float det = b * b - 4 * a * c;
					// A negative determinant means no real time reaches the target.
					if (det >= 0)
					{
						// solve quadratic
						float t1 = (-b + (float)Math.Sqrt(det)) / (2 * a);
						float t2 = (-b - (float)Math.Sqrt(det)) / (2 * a);

						// Takes the smallest positive root: t1, unless t2 is also positive and
						// smaller.
						if (t1 > 0 && (t2 <= 0 || t2 > t1))
						{
							Velocity = (vector_to_target / t1) + adjustedVelocity;
						}
						else if (t2 > 0)
						{
							Velocity = (vector_to_target / t2) + adjustedVelocity;
						}
					}
				}

				// If no branch produced a nonzero velocity, the vulture falls back to flying left.
				if (Velocity.LengthSquared() == 0)
				{
					Velocity = new Vector2(-1, 0);
				}

				aimed = true;
			}

			base.Update(state);

		}

		public override string GenerateDeathMessage()
		{
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}


}
