using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    /// <summary>
    /// An enemy who fires a single bullet.
    /// </summary>
    public class ConfederateTroop : EnemyCharacter
    {
        public const string SPRITE = "Graphics/confederatetroop";

        /// <summary>
        /// Position of the barrel relative to the enemy's position.
        /// </summary>
        public static readonly Vector2 BARREL_POSITION = new Vector2(0.0f,
                                                                     1.5f);

        /// <summary>
        /// The sound the soldier makes when firing.
        /// </summary>
        public const string FIRE_SOUND = "Sounds/ak";

        public readonly static string[] DEATH_MESSAGES = new string[] {
            "A Confederate soldier killed *.",
            "* was killed by a Confederate soldier.",
            "A Confederate solider shot * at point blank range.",
            "* died in a collision with a Confederate soldier.",
            "* was killed when the wagon collided with a Confederate soldier.",
            "It was unfortunate that * was killed by a Confederate soldier, " +
                "especially considering * was from Georgia.",
            "* became one of the half a million who died in the Civil War.",
            "* was shot by a Confederate soldier.",
            "A Confederate soldier shot * up close.",
            "*'s death went unnoticed in the chaos of the battle."
        };

        public const int FIRE_PERIOD = 60;

        public const int FIRE_PERIOD_NOISE = 40;

        /// <summary>
        /// How the enemy's health.
        /// </summary>
        public const int HEALTH = 1;

        /// <summary>
        /// The amount of blood sprayed when blod is sprayed and no individual
        /// amount is given.
        /// </summary>
        public const int BLOOD_AMOUNT = 40;

        public const int EXPLOSION_CHUNKS = 4;

        /// <summary>
        /// The sound played when firing.
        /// </summary>
        SoundEffect fireSound;

        /// <summary>
        /// Number of frames until the enemy fires again.
        /// </summary>
        int fireCounter;
        
        /// <summary>
        /// Constructs a new confederate trooper.
        /// </summary>
        /// <param name="scene">Scene the character belongs to.</param>
        /// <param name="position">The character's position.</param>
        public ConfederateTroop(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE),
                   position) {
            Health = HEALTH;
            ScrollWithScene = true;
            // A random start between 60 and 99 frames keeps troops spawned together from firing in
            // unison.
            fireCounter = Game.Random.Next(FIRE_PERIOD_NOISE) + FIRE_PERIOD;
            fireSound = scene.Game.LoadSound(FIRE_SOUND);
        }

        public override void Die(DamageType state) {
            base.Die(state);
            // The damage type picks the remains. Fire leaves a burnt corpse, laser leaves only
            // dust, explosion leaves chunks and no corpse, and anything else leaves a bloody
            // corpse.
            if (state == DamageType.FIRE) {
                SprayBurntBits(BLOOD_AMOUNT);
                ConfederateTroopCorpse corpse =
                    new ConfederateTroopCorpse(Scene, Vector2.Zero,
                                               Game.Random.Next(2) == 0, true);
                corpse.MoveCenterTo(Bounds.Center);
                Scene.BackgroundObjects.Add(corpse);
            }
            else if (state == DamageType.LASER) {
                SprayDust(BLOOD_AMOUNT);
            }
            else if (state == DamageType.EXPLOSION) {
                SprayBlood(BLOOD_AMOUNT);
                ExplodeIntoChunks(EXPLOSION_CHUNKS);
            }
            else {
                SprayBlood(BLOOD_AMOUNT);
                ConfederateTroopCorpse corpse =
                    new ConfederateTroopCorpse(Scene, Vector2.Zero,
                                               Game.Random.Next(2) == 0, false);
                corpse.MoveCenterTo(Bounds.Center);
                Scene.BackgroundObjects.Add(corpse);
            }
        }

        public override void Update(ControlState state) {
            // Unlike PirateBoat, the base update runs before firing here, so shots leave from this
            // frame's new position.
            base.Update(state);

            fireCounter = Math.Max(fireCounter - 1, 0);
            if (fireCounter == 0) {
                Game.PlaySound(fireSound);
                Bullet bullet = new Bullet(Scene, Vector2.Zero, Vector2.Zero);
                Vector2 position = Bounds.Min + BARREL_POSITION;
                bullet.MoveCenterTo(position);
                // The bullet always travels left at 2 per frame. The troop never faces right,
                // unlike Cannon.
                bullet.Velocity = new Vector2(-2f, 0f);
                Scene.EnemyBullets.Add(bullet);

                Smoke smoke = new Smoke(Scene, Vector2.Zero);
                smoke.MoveCenterTo(position);
                Scene.BackgroundObjects.Add(smoke);

                // The next delay is again 60 to 99 frames, since Next(40) gives 0 to 39.
                fireCounter = FIRE_PERIOD + Game.Random.Next(FIRE_PERIOD_NOISE);
            }
        }

        /// <summary>
        /// Generate a random death message.
        /// </summary>
        /// <returns>A string containing the death message.</returns>
        public override string GenerateDeathMessage() {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
