/*
 * Front-layer bubble that takes one of three sprites and random flips, then rises at a fixed speed
 * of 0.5 while its direction wanders by small Gaussian nudges. It marks itself for removal once
 * the play area no longer contains its bounds.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	class Bubble : BackgroundObject
	{
		public const string SPRITE_A = "Graphics/bubblea";
		public const string SPRITE_B = "Graphics/bubbleb";
		public const string SPRITE_C = "Graphics/bubblec";

		private Vector2 velocity;
		private float VELOCITY_STD_DEV = .01f;
		private float SPEED = 0.5f;

		public Bubble(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.FRONT)
		{
			switch (Game.Random.Next(3))
			{
				case 0: Sprite = Game.Content.Load<Texture2D>(SPRITE_A); break;
				case 1: Sprite = Game.Content.Load<Texture2D>(SPRITE_B); break;
				default: Sprite = Game.Content.Load<Texture2D>(SPRITE_C); break;
			}

			Bounds = new BoundingRectangle(Bounds.X, Bounds.Y,
				Sprite.Width, Sprite.Height);

			ScrollWithScene = true;

			FlipHorizontally = (Game.Random.Next(2) == 1);
			FlipVertically = (Game.Random.Next(2) == 1);

			velocity = new Vector2(0, -SPEED);
		}

		public override void Update(ControlState state)
		{
			// Adding noise and then renormalising changes only the direction, so the speed stays
			// 0.5. Only a zero vector is left unscaled.
			velocity += Game.Random.GaussianRandomVector2() * VELOCITY_STD_DEV;

			if (velocity.Length() != 0)
			{
				velocity.Normalize();
				velocity *= SPEED;
			}

			MoveBy(velocity);

			base.Update(state);

			if (!Scene.PlayArea.Contains(Bounds))
				Remove = true;
		}
	}
}
