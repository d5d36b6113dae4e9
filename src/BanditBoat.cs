/*
 * Defines a boat enemy that enters moving left, stops once its whole sprite is inside the play
 * area, and fires on a fixed cycle. While it has no vertical motion it fires a single rifle bullet
 * aimed at the player's center. Once its health falls below half it starts drifting vertically and
 * switches to a three-bullet shotgun spread fired leftward. The base Update applies movement,
 * BounceY follows, and death triggers a burst of explosions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;


namespace WagonAdventure
{
	public class BanditBoat : EnemyCharacter
	{
		public const string SPRITE = "Graphics/banditboat";
		public const string SHOTGUN_SOUND = "Sounds/shotgun";
		public const string RIFLE_SOUND = "Sounds/pistol";
		public const int NUM_EXPLOSIONS = 6;
		public const float EXPLOSION_POSITION_STD_DEV = 5.0f;
		public const int HEALTH = 40;
		public const int FIRE_PERIOD = 40;
		public const double SHOTGUN_P = 0.33;
		public const float BULLET_SPEED = 2.0f;
		public const int NUM_BULLETS = 3;

		/// <summary>
		/// Barrel offsets are measured from the sprite's top-left corner, Bounds.Min.
		/// </summary>
		public static readonly Vector2 SHOTGUN_BARREL_POSITION = new Vector2(2, 9.5f);
		public static readonly Vector2 RIFLE_BARREL_POSITION = new Vector2(9, 4.5f);

		public static readonly string[] DEATH_MESSAGES = new string[]
		{
			"* got caught in the paddle wheel of the bandit boat and died.",
			"* fell off the wagon and drowned to death under the bandit boat.",
			"* died when the wagon collided with the bandit boat.",
			"The bandit boat collided with the wagon and killed *.",
			"The bandit boat hit the wagon, knocking * into the water where he drowned.",
			"The bandit boat ran into the wagon, crushing * and killing him.",
			"* was pulled under water by the paddle wheel of the bandit boat.  He drowned to death.",
			"A bandit jumped from the boat onto the wagon and killed *.",
			"The bandit boat crashed into the wagon, sending * overboard.",
			"* was knocked unconcious and drowned to death when the wagon collided with the bandit boat.",
		};

		private SoundEffect shotgunSound;
		private SoundEffect rifleSound;
		private int fireCounter;

		public BanditBoat(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
		{
			ScrollWithScene = false;
			shotgunSound = scene.Game.LoadSound(SHOTGUN_SOUND);
			rifleSound = scene.Game.LoadSound(RIFLE_SOUND);
			// Normalizing (-1, 0) leaves it unchanged, so the boat enters moving left at speed 1.
			Vector2 initVel = new Vector2(-1.0f, 0);
			initVel.Normalize();
			Velocity = initVel;
			Health = HEALTH;
		}

		public override void Die(DamageType state)
		{
			base.Die(state);
			Explode(NUM_EXPLOSIONS, EXPLOSION_POSITION_STD_DEV);
		}

		public override void Update(ControlState controlState)
		{
			//stop moving left once fully inside the play area
			BoundingRectangle bounds = Bounds;
			// The left edge passes Max.X minus the width once the whole sprite is visible; after X
			// velocity is zero this branch no longer changes anything.
			if ((bounds.X < Scene.PlayArea.Max.X - Bounds.Width)
				&& Velocity.X != 0)
			{
				Velocity = new Vector2(0, Velocity.Y);
			}

			//when badly damaged start moving vertically
			if (Health < HEALTH / 2 && Velocity.Y == 0)
			{
				// HEALTH / 2 is integer 20, so drift starts at health 19 or lower; the Y == 0
				// guard stops this from overwriting vertical motion that is already set.
				Velocity = new Vector2(Velocity.X, 0.25f);
			}

			//shooting
			fireCounter = Math.Max(fireCounter - 1, 0);
			// fireCounter starts at zero, so the boat fires on its first update.
			if (fireCounter == 0)
			{

				//shooting when moving
				if (Velocity.Y != 0)
				{
					// Vertical motion happens only in the damaged state, so that state uses the
					// shotgun.
					Game.PlaySound(shotgunSound);
					
					// Atan2(0, -1) is pi, which points straight left.
					double baseAngle = Math.Atan2(0, -1);
					//spread from -22.5 to 22.5 degrees.
					for (int i = -1; i <= 1; i++)
					{
						// i = -1, 0, 1 gives angles pi - pi/8, pi and pi + pi/8, so the three
						// bullets are 22.5 degrees apart.
						double angle = baseAngle + (Math.PI * i / 8);
						Vector2 bulletVelocity = new Vector2(
								(float)Math.Cos(angle),
								(float)Math.Sin(angle)
							);
						bulletVelocity *= BULLET_SPEED;

						Bullet bullet = new Bullet(Scene, Vector2.Zero, bulletVelocity);
						bullet.MoveCenterTo(Bounds.Min + SHOTGUN_BARREL_POSITION);
						Scene.EnemyBullets.Add(bullet);
					}

				}
				else
				{
					Game.PlaySound(rifleSound);

					// Aims from the rifle barrel to the player's center; the length check avoids
					// normalizing a zero vector when the two points coincide, which would leave
					// the bullet motionless.
					Vector2 bulletVelocity = Scene.PlayerCharacter.Bounds.Center - (Bounds.Min + RIFLE_BARREL_POSITION);
					if (bulletVelocity.Length() != 0)
						bulletVelocity.Normalize();
					bulletVelocity *= BULLET_SPEED;

					Bullet bullet = new Bullet(Scene, Vector2.Zero, bulletVelocity);
					bullet.MoveCenterTo(Bounds.Min + RIFLE_BARREL_POSITION);
					Scene.EnemyBullets.Add(bullet);

				}
				//refire cycle
				fireCounter = FIRE_PERIOD;
			}
			//move
			base.Update(controlState);

			BounceY();
		}

		public override string GenerateDeathMessage()
		{
			// One message is picked at random from the table.
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}
}
