/*
 * Defines an on-foot enemy that takes one of three sprites by index, shoots aimed pistol bullets
 * at the player at random intervals, and leaves a death effect that matches the damage type. The
 * constructor seeds a countdown. Each Update lowers it after the base update and, at zero, fires a
 * bullet toward the player's centre and rearms the timer. Contact with the player is overridden to
 * do nothing.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
	public class AngryTraveler : EnemyOnFoot
	{
		public readonly static string[] SPRITES =
			{ "Graphics/awaketravelera",
			  "Graphics/awaketravelerb",
			  "Graphics/awaketravelerc"
			};
		public readonly static string[] DEATH_MESSAGES = { "An angry traveler killed *.",
			"An angry traveler shot * in the face at point blank range.",
			"* was killed by an angry traveler.",
			"An angry traveler stabbed *.",
			"An angry traveler shot *.",
			"* was shot by an angry traveler.",
			"An angry traveler shot * in the head.",
			"An angry traveler killed * at close range.",
			"* was shot up close by an angry traveler.",
			"An angry traveler murdered *."
		};
		public const string FIRE_SOUND = "Sounds/pistol";
		public const int FIRE_PERIOD = 60;
		public const int FIRE_PERIOD_NOISE = 60;
		public const int HEALTH = 1;

		public const int BLOOD_AMOUNT = 40;
		public const int EXPLOSION_CHUNKS = 4;

		private SoundEffect fireSound;
		private int fireCounter;

		/// <summary>
		/// Index into SPRITES, also handed to TravelerCorpse so the corpse matches the living
		/// sprite; it must be 0 to 2.
		/// </summary>
		private int number;

		public AngryTraveler(ActionScene scene, Vector2 position, int number)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITES[number]), position)
		{
			this.number = number;
			Health = HEALTH;
			ScrollWithScene = true;
			Weapon = new Pistol(Game);
			// Next(60) yields 0 to 59, so the first shot comes 60 to 119 updates after creation.
			fireCounter = Game.Random.Next(FIRE_PERIOD) + FIRE_PERIOD;
			fireSound = scene.Game.LoadSound(FIRE_SOUND);
		}

		public override void CollideWithCharacter(PlayerCharacter c)
		{
		}

		/// <summary>
		/// Fire leaves a burnt corpse, laser leaves only dust, explosion leaves blood and chunks
		/// with no corpse, and any other damage leaves blood and a normal corpse.
		/// </summary>
		public override void Die(DamageType state)
		{
			base.Die(state);
			TravelerCorpse carcass;

			if (state == DamageType.FIRE)
			{
				SprayBurntBits(BLOOD_AMOUNT);
				// Built at the origin and then centred on this enemy, so the corpse lies where it
				// died.
				carcass = new TravelerCorpse(Scene, Vector2.Zero, number, FlipHorizontally, true);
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
				carcass = new TravelerCorpse(Scene, Vector2.Zero, number, FlipHorizontally, false);
				carcass.MoveCenterTo(Bounds.Center);
				Scene.BackgroundObjects.Add(carcass);
			}
		}

		public override void Update(ControlState state)
		{
			base.Update(state);

			// Clamped so the counter stays at zero rather than going negative.
			fireCounter = Math.Max(fireCounter - 1, 0);
			if (fireCounter == 0)
			{
				Game.PlaySound(fireSound);
				Bullet bullet = new Bullet(
					Scene, Vector2.Zero, Vector2.Zero);
				WeaponView weaponView = Weapon.GetWeaponView(FacingDirection);
				Vector2 bulletPosition =
					weaponView.AdjustBulletPosition(FlipHorizontally,
						GetGunPosition());

				bullet.MoveCenterTo(bulletPosition);
				Vector2 bulletDirection = Scene.PlayerCharacter.Bounds.Center -
					bullet.Bounds.Center;
				bullet.Velocity = bulletDirection;
				// Scales the aim vector to length 2, so the bullet speed does not depend on
				// distance. The step is skipped when the two centres coincide, which avoids
				// dividing by zero and leaves that bullet with zero velocity.
				if (bullet.Velocity.Length() != 0)
					bullet.Velocity *= 2 / bullet.Velocity.Length();
				Scene.EnemyBullets.Add(bullet);
				// Rearms for another 60 to 119 updates.
				fireCounter = FIRE_PERIOD + Game.Random.Next(FIRE_PERIOD_NOISE);
			}
		}

		public override string GenerateDeathMessage()
		{
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}
}
