/*
 * Defines an enemy that ignores scrolling and drifts in a random direction at constant speed 1. It
 * bounces through BounceX and BounceY and flips its sprite to match horizontal travel. When it
 * dies it sprays dust.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace WagonAdventure
{
	public class Memory : EnemyCharacter
	{
		public const string SPRITE = "Graphics/memory";

		public const int NUM_PARTICLES = 40;

		public static readonly string[] DEATH_MESSAGES = new String[]
		{
			"* was consumed by a memory of being teased as a child.",
			"* was consumed by a memory of dropping a glass of milk.",
			"* was consumed by a memory of being picked last for kickball.",
			"* was consumed by a memory of urinating in his pants at school.",
			"* was consumed by a memory of his father spanking him.",
			"* was consumed by a memory of being scolded by his teacher.",
			"* was consumed by a memory of forgetting to put the seat down.",
			"* was consumed by a memory of walking all the way to school with his zipper down.",
			"* was consumed by a memory of being rejected by his first crush.",
		};

		public const float SPEED = 1.0f;

		public Memory(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
		{
			ScrollWithScene = false;

			// The vector is redrawn until it is nonzero, so the normalization below never divides
			// by zero.
			do
			{
				Velocity = RandomExtensions.GaussianRandomVector2(Game.Random);
			} while (Velocity.Length() == 0);

			// Normalizing a Gaussian vector gives a direction with no preferred angle; for example
			// (3, 4) becomes (0.6, 0.8) at speed 1.
			Velocity = Velocity / Velocity.Length() * SPEED;
		}

		public override void Die(DamageType state)
		{
			base.Die(state);
			SprayDust(NUM_PARTICLES);
		}

		public override void Update(ControlState state)
		{
			base.Update(state);
			BounceX();
			BounceY();

			// The sprite is flipped whenever X velocity is zero or positive.
			FlipHorizontally = Velocity.X >= 0;
		}

		public override string GenerateDeathMessage()
		{
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}
}
