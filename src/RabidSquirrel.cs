/*
 * Defines a one-hit animal that scrolls with the scene and chases the player. Each update it
 * re-aims straight at the player's center at speed 0.75, and then the base update moves it. Within
 * 3 units of the target it keeps its previous velocity instead of re-aiming.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;


namespace WagonAdventure
{
	public class RabidSquirrel : Animal
	{
		public const string SPRITE = "Graphics/rabidsquirrel";

		public const int HEALTH = 1;

		public const float SPEED = 0.75f;

		public const int FOOD_AMOUNT = 1;

		public const float DISTANCE_THRESHOLD = 3.0f;

		public static readonly string[] DEATH_MESSAGES = new string[]
		{
			"A rabid squirrel tore out *'s eyes, crawled into his brain, and killed him.",
			"* died when a squirrel jumped on him.",
			"The rabid squirrel did not stop until it had killed *.",
			"* died an embarrassing death at the tiny hands of a rabid squirrel.",
			"* died from injuries sustained in the rabid squirrel attack.",
			"*'s was the first recorded death from rabid squirrel attack.",
			"* died screaming as the rabid squirrel attacked him.",
			"* tried to fight the rabid squirrel but was overtaken and died.",
			"It's not clear how the rabid squirrel killed *, but it did.",
			"A rabid squirrel kiled *.",
		};

		public RabidSquirrel(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
		{
			ScrollWithScene = true;
			Health = HEALTH;

		}

		public override void Update(ControlState controlState)
		{
			BoundingRectangle playerBounds = Scene.PlayerCharacter.Bounds;

			//get directional vector
			Vector2 vector = playerBounds.Center - this.Bounds.Center;

			float distance = vector.Length();

			// Inside the threshold Velocity is left unchanged, which also avoids dividing by a
			// near-zero distance.
			if (distance > DISTANCE_THRESHOLD)
			{
				// Dividing by the distance turns the offset into a unit direction; for example
				// offset (30, 40) has distance 50, giving velocity (0.45, 0.6).
				Velocity = vector * SPEED / distance;
			}

			base.Update(controlState);
		}

		public override string GenerateDeathMessage()
		{
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}

	}

}
