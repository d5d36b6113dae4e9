/*
 * Defines a one-hit enemy troop whose death effects depend on the damage type. Fire sprays burnt
 * bits and leaves a corpse flagged for fire, laser sprays dust and leaves no corpse, explosion
 * sprays blood and breaks the troop into chunks, and any other type sprays blood and leaves an
 * ordinary corpse. Corpses go into the scene's background objects, so they remain after the troop
 * is gone.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class CannonUnionTroop : EnemyCharacter
    {
        public const string SPRITE = "Graphics/cannonuniontroop";

        public const int HEALTH = 1;

        public const int BLOOD_AMOUNT = 40;

        public const int EXPLOSION_CHUNKS = 4;

        public CannonUnionTroop(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(CannonUnionTroop.SPRITE), position)
        {
            this.Health = CannonUnionTroop.HEALTH;

            this.ScrollWithScene = true;
        }

        public override void Die(DamageType state)
        {
            // The base Die runs first, before any of the effects below are spawned.
            base.Die(state);

            if (state == DamageType.FIRE)
            {
                this.SprayBurntBits(CannonUnionTroop.BLOOD_AMOUNT);

                // The corpse is created at the origin and then centred on the troop. The third
                // argument is a random boolean with even odds, and true in the fourth marks the
                // fire case.
                UnionTroopCorpse corpse = new UnionTroopCorpse(this.Scene, Vector2.Zero, this.Game.Random.Next(2) == 0, true);

                corpse.MoveCenterTo(this.Bounds.Center);

                this.Scene.BackgroundObjects.Add(corpse);
            }
            else if (state == DamageType.LASER)
            {
                this.SprayDust(CannonUnionTroop.BLOOD_AMOUNT);
            }
            else if (state == DamageType.EXPLOSION)
            {
                this.SprayBlood(CannonUnionTroop.BLOOD_AMOUNT);

                this.ExplodeIntoChunks(CannonUnionTroop.EXPLOSION_CHUNKS);
            }
            else
            {
                this.SprayBlood(CannonUnionTroop.BLOOD_AMOUNT);

                UnionTroopCorpse corpse = new UnionTroopCorpse(this.Scene, Vector2.Zero, this.Game.Random.Next(2) == 0, false);

                corpse.MoveCenterTo(this.Bounds.Center);

                this.Scene.BackgroundObjects.Add(corpse); 
            }
        }

        public override string GenerateDeathMessage()
        {
            // Reuses UnionTroop's message list instead of keeping its own.
            return UnionTroop.DEATH_MESSAGES[this.Game.Random.Next(UnionTroop.DEATH_MESSAGES.Length)];
        }
    }
}
