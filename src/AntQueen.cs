/*
 * Defines a sturdy animal enemy with 20 health that homes in on the player at a fixed speed each
 * update. Its death message is drawn at random from a fixed list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	public class AntQueen : Animal
	{
		public const string SPRITE = "Graphics/queenant";
		public const int HEALTH = 20;
		public const float SPEED = 0.75f;
		public const int FOOD_AMOUNT = 5;
		/// <summary>
		/// Within this distance the queen stops steering and keeps its previous velocity, which
		/// also avoids dividing by a zero length.
		/// </summary>
		public const float DISTANCE_THRESHOLD = 3;
		public readonly static string[] DEATH_MESSAGES = { "A giant ant queen killed * with its giant mandible.",
			"A giant ant queen killed * then laid eggs inside his chest.",
			"Queen ants are bigger than worker ants.  That made the giant queen ant big enough to kill * in one bite.",
			"Queen ants can live nearly 30 years.  It only took a second to kill *.",
			"Queen ants lay thousands of eggs.  *'s corpse would make nice food for the queen's many larvae.",
			"* was killed by a giant queen ant.",
			"A giant ant queen killed *.",
			"A giant ant queen bit * to death.",
			"The giant ant queen's mandible snapped off *'s head.",
			"A giant queen ant bit and killed *."
		};

		public AntQueen(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
		{
			ScrollWithScene = true;
			Health = HEALTH;
		}

		public override void Update(ControlState controlState)
		{
			BoundingRectangle playerBounds = Scene.PlayerCharacter.Bounds;
			Vector2 direction = playerBounds.Center;
			direction -= Bounds.Center;
			float length = direction.Length();
			// Dividing by the length gives a unit direction, so the speed is 0.75 at any distance.
			// For example, a gap of (30, 40) has length 50 and gives a velocity of (0.45, 0.6).
			if (length > DISTANCE_THRESHOLD)
				Velocity = direction * SPEED / length;

			base.Update(controlState);
		}

		public override string GenerateDeathMessage()
		{
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}
}
