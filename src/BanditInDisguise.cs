/*
 * On-foot bandit that fires an aimed pistol bullet at the player on a countdown: first after a
 * fixed 40 updates, then every 60 to 119. Contact with the player is overridden to do nothing.
 * Each Update runs the base update before counting down. Die picks a burnt corpse, dust, blood
 * with chunks, or blood with a normal corpse, depending on the damage type.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
	public class BanditInDisguise : EnemyOnFoot
	{
		public const string SPRITE = "Graphics/banditindisguise";
		public readonly static Vector2 GUN_POSITION = new Vector2(0, 1.5f);
		public readonly static string[] DEATH_MESSAGES = { "A bandit in a red dress killed *.",
			"* was killed by a bandit wearing a red dress.",
			"A bandit wearing a red dress murdered *.",
			"* was murdered by a bandit wearing a red dress.",
			"A bandit wearing a red dress killed * at close range.",
			"A bandit wearing a red dress shot * at close range.",
			"* was shot in the face by a bandit wearing a red dress.",
			"* was shot at close range by a bandit in a red dress.",
			"* was distracted by the bandit's pretty red dress.  That gave the bandit time to shoot him.",
			"* was blown away by how well the red dress fit the bandit.  He was also blown away by a bullet."
		};
		public const string FIRE_SOUND = "Sounds/pistol";
		public const int FIRE_PERIOD = 60;
		public const int FIRE_PERIOD_NOISE = 60;
		public const int INITIAL_FIRE_PERIOD = 40;
		public const int HEALTH = 1;

		public const int BLOOD_AMOUNT = 40;
		public const int EXPLOSION_CHUNKS = 4;

		private SoundEffect fireSound;
		private int fireCounter;

		public BanditInDisguise(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
		{
			Health = HEALTH;
			ScrollWithScene = true;
			// The first shot uses a fixed delay, unlike the random gaps after it.
			fireCounter = INITIAL_FIRE_PERIOD;
			fireSound = scene.Game.LoadSound(FIRE_SOUND);
		}

		public override void CollideWithCharacter(PlayerCharacter c)
		{
		}

		/// <summary>
		/// Fire leaves a burnt corpse, laser leaves only dust, explosion leaves blood and chunks
		/// without a corpse, and every other type leaves blood and an ordinary corpse.
		/// </summary>
		public override void Die(DamageType state)
		{
			base.Die(state);
			BanditInDisguiseCorpse carcass;

			if (state == DamageType.FIRE)
			{
				SprayBurntBits(BLOOD_AMOUNT);
				// Placed at the origin and then recentred on the bandit, so the corpse appears
				// where it died.
				carcass = new BanditInDisguiseCorpse(Scene, Vector2.Zero, FlipHorizontally, true);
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
				carcass = new BanditInDisguiseCorpse(Scene, Vector2.Zero, FlipHorizontally, false);
				carcass.MoveCenterTo(Bounds.Center);
				Scene.BackgroundObjects.Add(carcass);
			}
		}

		public override void Update(ControlState state)
		{
			base.Update(state);

			// The max with zero keeps the counter from dropping below zero between shots.
			fireCounter = Math.Max(fireCounter - 1, 0);
			if (fireCounter == 0)
			{
				// A new Pistol is assigned on every shot, before Weapon.GetWeaponView reads it
				// below.
				Weapon = new Pistol(Game);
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
				// Normalises the aim to speed 2. The step is skipped when the bullet already sits
				// on the player's centre, which avoids a division by zero.
				if (bullet.Velocity.Length() != 0)
					bullet.Velocity *= 2 / bullet.Velocity.Length();
				Scene.EnemyBullets.Add(bullet);
				// The next shot comes 60 to 119 updates later.
				fireCounter = FIRE_PERIOD + Game.Random.Next(FIRE_PERIOD_NOISE);
			}
		}

		public override string GenerateDeathMessage()
		{
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}
}
