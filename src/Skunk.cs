using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	///<summary>Skunk's are smelly.</summary>
	internal class Skunk : HuntingCritter
	{
		///<summary>Skunk sprite.</summary>
		public const string SPRITE = "Graphics/skunk";
		
		/// <summary>Weight of the animal.</summary>
		public new const int WEIGHT = 1;

		///<summary>Death messages.</summary>
		public static readonly string[] DEATH_MESSAGES =
		{
			"* was killed by a very mean skunk.",
			"A skunk clawed * in the throat and killed him.",
			"Did you know skunk's have claws?  * learned this when the skunk killed him.",
			"* died after a skunk engaged him in combat.",
			"A skunk tore open *'s belly, crawled inside, and killed him.",
			"* died from injuries related to the skunk attack.",
			"A rabid skunk ate * alive.",
			"A skunk attacked and killed *.",
			"* died in a bloody battle with a skunk.",
			"A skunk killed *."
		};
		
		/// <summary>Creates Skunk.</summary>
		/// <param name="scene">Scene that this object belongs to.</param>
		/// <param name="position">Initial position of this object.</param>
		public Skunk(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, WEIGHT)
		{}
		
		///<summary>Spray blood and leave a corpse.</summary>
		///<param name="state">The way that the critter dies.</param>
		public override void Die(DamageType state)
		{
			// Only a knife kill leaves a skunk corpse; any other damage falls back to the base
			// death behaviour.
			if (state != DamageType.KNIFE)
			{
				base.Die(state);
				return;
			}
			
			Remove = true;
			SprayBlood(BLOOD_AMOUNT);
			Game.PlaySound(DeathSound);
			// The corpse faces the way the skunk was moving.
			SkunkCorpse corpse = new SkunkCorpse(Scene, Vector2.Zero, Velocity.X < 0);
			// Bottom-centres the corpse under the skunk's bounds; MoveBy adds this to the corpse's
			// origin position.
			Vector2 newPosition = new Vector2(
				Bounds.Center.X - corpse.Bounds.Width / 2.0f,
				Bounds.Max.Y - corpse.Bounds.Height);
			corpse.MoveBy(newPosition);
			
			// The corpse is added to the enemy bullets, so it takes part in whatever collisions
			// that list receives.
			Scene.EnemyBullets.Add(corpse);
		}
		
		public override string GenerateDeathMessage()
		{
			// Picks one message at random; Next's upper bound is exclusive, so every index is
			// valid.
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}
}
