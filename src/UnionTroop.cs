/*
 * A Union soldier is a one-health enemy that moves with the scene. At jittered intervals it fires
 * a single bullet to the right, leaving a puff of smoke at the muzzle. Its death effects depend on
 * the damage type: fire leaves burnt bits and a corpse, a laser leaves only dust, an explosion
 * leaves blood and chunks, and anything else leaves blood and a corpse.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class UnionTroop : EnemyCharacter {
        /* UNION TROOP:
         * The Union Troop stays in place, firing periodically. */

        public const string SPRITE = "Graphics/uniontroop";
        public const string FIRE_SOUND = "Sounds/ak";
        public static readonly Vector2 BARREL_POSITION = new Vector2(7, 1.5f);
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "A Union soldier killed *.",
            "* was killed by a Union soldier.",
            "A Union solider shot * at point blank range.",
            "* died in a collision with a Union soldier.",
            "* was killed when the wagon collided with a Union soldier.",
            "It was unfortunate that * was killed by a Union soldier, " +
                "especially considering * was from Massachusetts.",
            "* became one of the half a million who died in the Civil War.",
            "* was shot by a Union soldier.",
            "A Union soldier shot * up close.",
            "*'s death went unnoticed in the chaos of the battle." };
        public const int FIRE_PERIOD = 60;
        public const int FIRE_PERIOD_NOISE = 40;

        public const int HEALTH = 1;
        public const int BLOOD_AMOUNT = 40;
        public const int EXPLOSION_CHUNKS = 4;

        SoundEffect fireSound;
        /// <summary>
        /// Counts the updates until the next shot. It is seeded to 60 to 99, so each soldier's
        /// first shot comes at its own time and a group's shots are spread out.
        /// </summary>
        int fireCounter;

        public UnionTroop(ActionScene scene, Vector2 position)
        : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position) {
            Health = HEALTH;
            ScrollWithScene = true;
            fireCounter = Game.Random.Next(FIRE_PERIOD_NOISE) + FIRE_PERIOD;
            fireSound = scene.Game.LoadSound(FIRE_SOUND);
        }

        public override void Die(DamageType state) {
            /* Death effects */
            base.Die(state);
            // Each special case returns early, so the blood-and-corpse code at the end runs only
            // for other damage types.
            if (state == DamageType.FIRE) {
                SprayBurntBits(BLOOD_AMOUNT);
                UnionTroopCorpse corpse = new UnionTroopCorpse(Scene, Vector2.Zero,
                    Game.Random.Next(2) == 0, true);
                // The corpse is centered on the soldier's bounds and joins the background objects
                // rather than the enemies.
                corpse.MoveCenterTo(Bounds.Center);
                Scene.BackgroundObjects.Add(corpse);
                return;
            } else if (state == DamageType.LASER) {
                SprayDust(BLOOD_AMOUNT);
                return;
            }
            else if (state == DamageType.EXPLOSION) {
                SprayBlood(BLOOD_AMOUNT);
                ExplodeIntoChunks(EXPLOSION_CHUNKS);
                return;
            }
            SprayBlood(BLOOD_AMOUNT);
            UnionTroopCorpse c = new UnionTroopCorpse(Scene, Vector2.Zero,
                    Game.Random.Next(2) == 0, false);
            c.MoveCenterTo(Bounds.Center);
            Scene.BackgroundObjects.Add(c);
        }

        public override void Update(ControlState state) {
            // base.Update runs before firing, so the barrel position is taken from the bounds it
            // leaves behind.
            base.Update(state);
            fireCounter = Math.Max(fireCounter - 1, 0);
            if (fireCounter == 0) {
                Game.PlaySound(fireSound);
                Bullet fire = new Bullet(Scene, Vector2.Zero, Vector2.Zero);
                // BARREL_POSITION (7, 1.5) is measured from the top-left corner, and both the
                // bullet and the smoke start there.
                Vector2 barrelPosition = Bounds.Min + BARREL_POSITION;
                fire.MoveCenterTo(barrelPosition);
                // The bullet is built with zero velocity and then given (2, 0), which sends it to
                // the right.
                fire.Velocity = new Vector2(2, 0);
                Scene.EnemyBullets.Add(fire);
                Smoke s = new Smoke(Scene, Vector2.Zero);
                s.MoveCenterTo(barrelPosition);
                Scene.BackgroundObjects.Add(s);
                // The reset adds 0 to 39 to FIRE_PERIOD, so shots come 60 to 99 updates apart.
                fireCounter = FIRE_PERIOD + Game.Random.Next(FIRE_PERIOD_NOISE);
            }
        }

        public override string GenerateDeathMessage() {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
