/*
 * Raft bandit that drifts left without scrolling with the scene until it passes a randomly chosen
 * stopping X. It then halts and fires a three-bullet shotgun spread to the left on a fixed
 * 90-update period. The first volley comes 1 to 60 updates after stopping. A fire or ordinary
 * death leaves a corpse facing a random way.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
	public class BanditOnRaft : EnemyCharacter
	{
		public const string SPRITE = "Graphics/banditonraft";
		public readonly static Vector2 BARREL_POSITION = new Vector2(0, 3.5f);
		public readonly static string[] DEATH_MESSAGES = { "A bandit shot * at close range killing him.",
			"A bandit jumped onto the wagon and stabbed * to death.",
			"A bandit grabbed * and pushed him out of the wagon.  * drowned.",
			"A bandit killed *.",
			"A bandit threw * from the wagon, killing him.",
			"* was killed by a bandit.",
			"A bandit murdered *.",
			"* was murdered by a bandit.",
			"A bandit jumped onto the wagon where he strangled * to death.",
			"A bandit jumped onto the wagon where he shot * to death."
		};
		public const string FIRE_SOUND = "Sounds/shotgun";
		public const int MAX_INITIAL_FIRE_WAIT = 60;
		public const int NUM_BULLETS = 3;
		public const int BULLET_SPEED = 2;
		public const int FIRE_PERIOD = 90;
		public const float TARGET_X_RANGE = 40;

		public const int BLOOD_AMOUNT = 40;
		public const int EXPLOSION_CHUNKS = 4;

		private SoundEffect fireSound;
		private int fireCounter;

		private float targetX;

		public BanditOnRaft(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
		{
			ScrollWithScene = false;
			fireSound = scene.Game.LoadSound(FIRE_SOUND);
			// Next(60)+1 gives 1 to 60 and never 0. Update decrements before comparing with zero,
			// so a start of 0 would pass zero without firing.
			fireCounter = Game.Random.Next(MAX_INITIAL_FIRE_WAIT) + 1;
			Velocity = new Vector2(-1.5f, 0);
			// The stop point is 30% of the width in from the right edge, plus a random offset from
			// -20 to under 20. For example, a max X of 320 and width of 320 give 224, so the
			// bandit stops between 204 and 244.
			targetX = Scene.PlayArea.Max.X - Scene.PlayArea.Width * .3f + (float)Game.Random.NextDouble() * TARGET_X_RANGE - 20;
		}

		public override void Die(DamageType state)
		{
			base.Die(state);
			BanditCorpse carcass;

			if (state == DamageType.FIRE)
			{
				SprayBurntBits(BLOOD_AMOUNT);
				// The corpse's facing is a coin flip, since the raft bandit tracks no facing of
				// its own.
				carcass = new BanditCorpse(Scene, Vector2.Zero, Game.Random.Next(2) == 1, true);
				carcass.MoveCenterTo(Bounds.Center);
				Scene.BackgroundObjects.Add(carcass);
			}
			else if (state == DamageType.LASER)
				SprayDust(BLOOD_AMOUNT);
			else if (state == DamageType.EXPLOSION)
			{
				SprayBlood(BLOOD_AMOUNT);
				ExplodeIntoChunks(EXPLOSION_CHUNKS);
			}
			else
			{
				SprayBlood(BLOOD_AMOUNT);
				carcass = new BanditCorpse(Scene, Vector2.Zero, Game.Random.Next(2) == 1, false);
				carcass.MoveCenterTo(Bounds.Center);
				Scene.BackgroundObjects.Add(carcass);
			}
		}

		public override void Update(ControlState controlState)
		{
			// Movement stops once the left edge passes targetX, and only then does the countdown
			// run.
			if (Bounds.X < targetX)
			{
				Velocity = new Vector2(0, 0);
				fireCounter--;
				if (fireCounter == 0)
				{
					Game.PlaySound(fireSound);
					// Atan2(0, -1) is pi, so the middle bullet travels straight left.
					double baseAngle = Math.Atan2(0, -1);
					// With 3 bullets, i runs -1, 0, 1, so the outer shots leave at pi/8 (22.5
					// degrees) on each side of the leftward line.
					for (int i = -(NUM_BULLETS / 2); i <= NUM_BULLETS / 2; i++)
					{
						double angle = baseAngle + (Math.PI* i) / 8;
						Vector2 velocity = new Vector2(
							(float)Math.Cos(angle), (float)Math.Sin(angle));
						velocity *= BULLET_SPEED;
						Bullet bullet = new Bullet(Scene, Vector2.Zero, velocity);
						// Every bullet of a volley starts at the same barrel offset from the
						// bandit's minimum corner.
						bullet.MoveCenterTo(Bounds.Min + BARREL_POSITION);
						Scene.EnemyBullets.Add(bullet);
					}
					fireCounter = FIRE_PERIOD;
				}
			}

			base.Update(controlState);
		}

		public override string GenerateDeathMessage()
		{
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}
}
