/*
 * Defines a one-hit enemy that scrolls with the scene and whose only custom behaviour is its
 * death. Fire leaves burnt bits and a burnt corpse, laser leaves dust, explosion sprays blood and
 * chunks, and other damage leaves blood and an ordinary corpse. Death messages are borrowed from
 * ConfederateTroop.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	public class CannonConfederateTroop : EnemyCharacter
	{
		public const string SPRITE = "Graphics/cannonconfederatetroop";

		public const int HEALTH = 1;

		public const int BLOOD_AMOUNT = 40;

		public const int EXPLOSION_CHUNKS = 4;

		public CannonConfederateTroop(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
		{
			Health = HEALTH;
			ScrollWithScene = true;
		}

		public override void Die(DamageType state)
		{
			base.Die(state);
			if (state == DamageType.FIRE)
			{
				SprayBurntBits(BLOOD_AMOUNT);

				ConfederateTroopCorpse corpse = new ConfederateTroopCorpse(
					Scene, Vector2.Zero, Game.Random.Next(2) == 0, true);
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
				ConfederateTroopCorpse corpse = new ConfederateTroopCorpse(
					Scene, Vector2.Zero, Game.Random.Next(2) == 0, false);
				corpse.MoveCenterTo(Bounds.Center);
				Scene.BackgroundObjects.Add(corpse);
			}
		}

		public override string GenerateDeathMessage()
		{
			// Reuses ConfederateTroop's message table instead of keeping its own.
			return ConfederateTroop.DEATH_MESSAGES[Game.Random.Next(ConfederateTroop.DEATH_MESSAGES.Length)];
		}
	}
}
