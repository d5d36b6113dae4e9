/*
 * A giant bat that flies in straight lines at constant speed, now and then turning to a new random
 * heading, and bounces after each move. It starts with health 5 and, unlike the base, does nothing
 * when it touches the player character.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System;

namespace WagonAdventure
{
	public class GiantBat : Animal
	{
		public const string SPRITE = "Graphics/giantbat";
		public static readonly string[] DEATH_MESSAGES = { "* was killed by a giant bat.",
			"* was eaten by a giant bat.",
			"A giant bat killed *.",
			"A giant bat bit *, turning him into a dead person.",
			"A giant bat bit *'s head off just for show.",
			"A giant bat ate *.",
			"The bat was so big it didn't suck *'s blood.  It just ate him.",
			"The bat was so bit it didn't suck *'s blood.  It just bit off his throat.",
			"* died in the giant bat attack.",
			"The giant bat's fangs were so large they tore a hole completely through *'s neck.  He died." };
		
		public const int HEALTH = 5;
		public const float CHANGE_DIRECTION_P = 0.025f;
		public const float SPEED = 1f;
		public const int FOOD_AMOUNT = 1;
		
		public GiantBat(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
		{
			ScrollWithScene = false;
			Health = HEALTH;
			
			// Dividing by the length turns the random vector into a heading of length SPEED; for
			// example, (3, 4) has length 5 and becomes (0.6, 0.8). A zero vector is skipped,
			// leaving Velocity as the base set it.
			Vector2 direction = SPEED * Game.Random.GaussianRandomVector2();
			if (direction.Length() != 0)
				Velocity = SPEED * direction / direction.Length();
		}
		
		/// <summary>
		/// Empty override, so contact with the player has no effect for this enemy.
		/// </summary>
		public override void CollideWithCharacter(PlayerCharacter c)
		{
		}
		
		public override void Update(ControlState controlState)
		{
			// About 2.5% of updates pick a new heading the same way as the constructor; otherwise
			// the bat keeps flying straight.
			if (Game.Random.NextDouble() < CHANGE_DIRECTION_P)
			{
				Vector2 direction = SPEED * Game.Random.GaussianRandomVector2();
				if (direction.Length() != 0)
					Velocity = SPEED * direction / direction.Length();
			}
			
			base.Update(controlState);
			
			// Runs after base.Update, so the bounce checks see the position after this update's
			// movement.
			BounceY();
			BounceX();
		}
		
		public override string GenerateDeathMessage()
		{
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}
}
