using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	/// <summary>
	/// Defines an explosive projectile whose sprite is chosen by its dominant axis and flipped to
	/// face its direction of travel. Each update adds 0.1 to its speed up to 4 and, 15% of the
	/// time, leaves a smoke puff at its trailing edge. On hitting a character it scatters six
	/// explosions around the target's center. Each explosion damages the target and any other enemy
	/// it overlaps. Death messages are picked at random from a fixed list.
	/// </summary>
	public class Rocket : Projectile {
		public const string RIGHT_SPRITE = "Graphics/rocketright";
		public const string DOWN_SPRITE = "Graphics/rocketdown";

		public const float MAX_SPEED = 4, ACCELERATION = .1f;
		public static readonly string[] DEATH_MESSAGES = {
			"* exploded into a million pieces.",
			"*'s body was shattered into pieces by the explosion.",
			"A large explosion killed *.",
			"* burnt to death in the explosion.",
			"* was killed instantly by the explosion.",
			"* screamed for but a split second before the explosion destroyed him.",
			"*'s body was but a charred husk after the explosion.",
			"Bits of *'s body were scattered about after the explosion.",
			"The explosion overtook *, killing him.",
			"* saw only a bright white light as the explosion killed him",
		};
		public const int NUM_EXPLOSIONS = 6;
		public const float EXPLOSION_POSITION_STD_DEV = 5; //expressed in px
		public const double SMOKE_P = .15; //probability of a smoke puff being left per update

		/// <summary>
		/// The right sprite is used when |X| &gt; |Y|; ties and vertical motion use the down
		/// sprite.
		/// </summary>
		public Rocket(ActionScene scene, Vector2 position, Vector2 initialVelocity)
			: base(
			scene,
			(Math.Abs(initialVelocity.X) > Math.Abs(initialVelocity.Y)) ?
				scene.Game.Content.Load<Texture2D>(RIGHT_SPRITE) :
				scene.Game.Content.Load<Texture2D>(DOWN_SPRITE),
			position,
			initialVelocity) {
			// Leftward horizontal motion mirrors the right sprite, and upward motion flips the
			// down sprite. For example, (0,-2) shows the down sprite flipped vertically.
			if (Velocity.X < 0 && Math.Abs(Velocity.X) > Math.Abs(Velocity.Y)) {
				FlipHorizontally = true;
			} else if (Velocity.Y < 0) {
				FlipVertically = true;
			}
			DamageType = DamageType.EXPLOSION;
		}

		public override void Update(ControlState state) {
			float speed = Velocity.Length();
			// Scaling by newSpeed/speed keeps the direction. At a speed of 3.95 the new speed is 4
			// because of the cap. A rocket at rest stays at rest because the speed != 0 check
			// skips the scaling.
			float newSpeed = Math.Min(speed + ACCELERATION, MAX_SPEED);
			if (speed != 0) {
				Velocity = Velocity * newSpeed / speed;
			}
			if (Game.Random.NextDouble() < SMOKE_P) {
				Smoke smoke = new Smoke(Scene, Vector2.Zero);
				// Smoke goes on the edge opposite to the motion: the right edge when moving left,
				// the left edge when moving right, the bottom edge when moving up and the top edge
				// otherwise.
				if (Velocity.X < 0 && Math.Abs(Velocity.X) > Math.Abs(Velocity.Y)) {
					smoke.MoveCenterTo(new Vector2(Bounds.Max.X, Bounds.Center.Y));
				} else if (Math.Abs(Velocity.X) > Math.Abs(Velocity.Y)) {
					smoke.MoveCenterTo(new Vector2(Bounds.Min.X, Bounds.Center.Y));
				} else if (Velocity.Y < 0) {
					smoke.MoveCenterTo(new Vector2(Bounds.Center.X, Bounds.Max.Y));
				} else {
					smoke.MoveCenterTo(new Vector2(Bounds.Center.X, Bounds.Min.Y));
				}
				Scene.BackgroundObjects.Add(smoke);
			}
			base.Update(state);
		}

		public override void CollideWithCharacter(Character c) {
			base.CollideWithCharacter(c);
			// The target receives CollideWithProjectile once for each of the six explosions that
			// overlaps it, in addition to the base collision.
			for (uint i = 0; i < NUM_EXPLOSIONS; i++) {
				Explosion explosion = new Explosion(Scene, Vector2.Zero);
				Vector2 explosionCenter = c.Bounds.Center;
				// The offset is GaussianRandomVector2 scaled by EXPLOSION_POSITION_STD_DEV, so the
				// explosions cluster around the target's center.
				explosionCenter += Scene.Game.Random.GaussianRandomVector2() * EXPLOSION_POSITION_STD_DEV;
				explosion.MoveCenterTo(explosionCenter);
				Scene.BackgroundObjects.Add(explosion);

				if (c.Bounds.Intersects(explosion.Bounds)) {
					c.CollideWithProjectile(this);
				}
				// The other != c check keeps the target from being hit twice by the same
				// explosion. If the target is not an enemy, every enemy is checked.
				for (int j = 0; j < Scene.EnemyCharacters.Count; j++) {
					EnemyCharacter other = Scene.EnemyCharacters[j];
					if (other != c) {
						if (other.Bounds.Intersects(explosion.Bounds)) {
							other.CollideWithProjectile(this);
						}
					}
				}
			}
		}

		public override String GenerateDeathMessage() {
			// Each message is picked with equal odds; Next(Length) stays within the array's
			// bounds.
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}
}
