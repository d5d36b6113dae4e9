/*
 * Defines a pistol bandit that scrolls with the scene and shoots at the player on a randomized
 * timer. Update runs the base movement first. It then counts down, and at zero it fires one bullet
 * from the weapon's adjusted gun position toward the player's center at speed 2. Die picks its
 * effects from the damage type: fire leaves burnt bits and a burnt corpse, laser leaves only dust,
 * explosion leaves blood and chunks, and any other type leaves blood and an ordinary corpse.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
	public class BanditOnFoot : EnemyOnFoot
	{
		public const string SPRITE = "Graphics/banditonfoot";

		public const string FIRE_SOUND = "Sounds/pistol";

		public const int FIRE_PERIOD = 60;

		public const int FIRE_PERIOD_NOISE = 60;

		public const int HEALTH = 1;

		public const int BLOOD_AMOUNT = 40;

		public const int EXPLOSION_CHUNKS = 4;

		public static readonly string[] DEATH_MESSAGES = new string[]{
			"A bandit killed *.",
			"A bandit shot * in the face at close range.",
			"A bandit murdered *.",
			"A bandit stabbed * in the throat at close range.",
			"A bandit strangled * to death.",
			"* was killed by a bandit.",
			"* was murdered by a bandit.",
			"* was shot by a bandit at close range.",
			"* was stabbed to death by a bandit.",
			"* was strangled to death by a bandit."
		};
	
		private SoundEffect fireSound;
		private int fireCounter;

		public BanditOnFoot(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
		{
			Health = HEALTH;
			ScrollWithScene = true;
			Weapon = new Pistol(Game);

			// The first shot waits at least FIRE_PERIOD updates; this uses FIRE_PERIOD as the
			// noise term instead of FIRE_PERIOD_NOISE, and with both at 60 the ranges match the
			// reload below.
			fireCounter = Game.Random.Next(FIRE_PERIOD) + FIRE_PERIOD;
			fireSound = scene.Game.LoadSound(FIRE_SOUND);
		}

		/// <summary>
		/// The empty body means contact with the player runs none of the base-class reaction.
		/// </summary>
		public override void CollideWithCharacter(PlayerCharacter c)
		{
		}

		public override void Die(DamageType state)
		{
			base.Die(state);
			if (state == DamageType.FIRE)
			{
				SprayBurntBits(BLOOD_AMOUNT);

				// The corpse copies the bandit's flip, and the last argument marks it as burnt.
				BanditCorpse corpse = new BanditCorpse(
					Scene, Vector2.Zero, FlipHorizontally, true);
				corpse.MoveCenterTo(Bounds.Center);
				Scene.BackgroundObjects.Add(corpse);
			}
			else if (state == DamageType.LASER)
			{
				SprayDust(BLOOD_AMOUNT);
			}
			else if (state == DamageType.EXPLOSION)
			{
				SprayBlood(BLOOD_AMOUNT);
				ExplodeIntoChunks(EXPLOSION_CHUNKS);
			}
			else
			{
				SprayBlood(BLOOD_AMOUNT);
				BanditCorpse corpse = new BanditCorpse(
					Scene, Vector2.Zero, FlipHorizontally, false);
				corpse.MoveCenterTo(Bounds.Center);
				Scene.BackgroundObjects.Add(corpse);
			}
		}

		public override void Update(ControlState state)
		{
			base.Update(state);

			fireCounter = Math.Max(fireCounter - 1, 0);
			if (fireCounter == 0)
			{
				Game.PlaySound(fireSound);
				Bullet bullet = new Bullet(Scene, Vector2.Zero, Vector2.Zero);
				// The muzzle point comes from the weapon view for the current facing and is
				// adjusted for the sprite flip.
				WeaponView weaponView = Weapon.GetWeaponView(FacingDirection);
				Vector2 position = weaponView.AdjustBulletPosition(FlipHorizontally, GetGunPosition());
				bullet.MoveCenterTo(position);
				bullet.Velocity = Scene.PlayerCharacter.Bounds.Center - bullet.Bounds.Center;
				if (bullet.Velocity.Length() != 0)
					bullet.Velocity = (bullet.Velocity * 2.0f) / (bullet.Velocity.Length());
				Scene.EnemyBullets.Add(bullet);
				fireCounter = FIRE_PERIOD + Game.Random.Next(FIRE_PERIOD_NOISE);
			}
		}

		public override string GenerateDeathMessage()
		{
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}

	}
}
