/*
 * An enemy that walks straight toward the player at a slow fixed speed and fires laser blasts at
 * the player on a randomized timer. Each Update first points the velocity at the player and
 * rescales it to SPEED. It then counts the fire timer down, and when the timer reaches zero it
 * spawns a LaserBlast at the barrel, adds it to the scene's enemy bullets and re-arms the timer.
 * base.Update runs last, so it sees the freshly set velocity. Die runs the base death handling
 * first, then sprays particles and may add a corpse to the scene's background objects, depending
 * on the damage type.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public class Alien : EnemyCharacter
    {
        public const String SPRITE = "Graphics/alien";
        public const String FIRE_SOUND = "Sounds/laser";
        /// <summary>
        /// Barrel offset from the sprite's top-left corner in the unflipped pose. Update mirrors
        /// its X across the bounds width when the sprite is flipped.
        /// </summary>
        public static readonly Vector2 BARREL_POSITION = new Vector2(0 + 0, 8 - 2.5f);
        /// <summary>
        /// GenerateDeathMessage returns one of these strings unchanged, so the '*' marks are still
        /// in place when it returns.
        /// </summary>
        public readonly static String[] DEATH_MESSAGES = { 
                                                   "The green man's long bony fingers reminded * of grandma.  It was strange to think of grandma while he died.",
                                                   "The green man touched * with a long bony finger.  * died instantly.",
                                                   "The green man blasted * with a laser at close range.",
                                                   "* was killed by a green man.",
                                                   "* took a laser blast to the head at close range.",
                                                   "* took a laser blast to the chest at close range.",
                                                   "A green man killed *.",
                                                   "A green man shot * at close range.",
                                                   "A green man shot * to death with a laser gun.",
                                                   "A green man killed * with a laser gun."
                                               };
        public const int BLOOD_AMOUNT = 40;
        public const int EXPLOSION_CHUNKS = 4;

        public const float SPEED = 0.1f;
        /// <summary>
        /// The delay between shots is FIRE_PERIOD plus Random.Next(FIRE_PERIOD_NOISE), which is 0
        /// to 59, so 120 to 179 updates.
        /// </summary>
        public const int FIRE_PERIOD = 120;
        public const int FIRE_PERIOD_NOISE = 60;
        public const int HEALTH = 1;

        private SoundEffect fireSound;
        private int fireCounter;

        public Alien(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            Health = HEALTH;
            ScrollWithScene = true;
            // The first shot uses the same randomized delay, so aliens created together do not all
            // start on one shared countdown.
            fireCounter = Game.Random.Next(FIRE_PERIOD_NOISE) + FIRE_PERIOD;
            fireSound = scene.Game.LoadSound(FIRE_SOUND);
        }

        public override void Die(DamageType state)
        {
            base.Die(state);

            // FIRE leaves burnt bits and a burnt corpse. LASER leaves only dust and no corpse.
            // EXPLOSION leaves blood and four chunks but no corpse. Any other type leaves blood
            // and an intact corpse.
            if (state == DamageType.FIRE)
            {
                // Spray burnt bits.
                SprayBurntBits(BLOOD_AMOUNT);

                // Create the burnt corpse.
                AlienCorpse c = new AlienCorpse(Scene, Vector2.Zero, FlipHorizontally, true);
                // The corpse is built at the origin first so that its size is known. It is then
                // centred horizontally on the alien with their bottom edges aligned.
                c.MoveTo(new Vector2(Bounds.Center.X - c.Bounds.Width / 2, Bounds.Max.Y - c.Bounds.Height));
                Scene.BackgroundObjects.Add(c);
            }
            else if (state == DamageType.LASER)
            {
                // Spray dust.
                SprayDust(BLOOD_AMOUNT);
            }
            else if (state == DamageType.EXPLOSION)
            {
                // Spray blood.
                SprayBlood(BLOOD_AMOUNT);

                // Explode into bits.
                ExplodeIntoChunks(EXPLOSION_CHUNKS);
            }
            else
            {
                // Spray blood.
                SprayBlood(BLOOD_AMOUNT);

                // Create a corpse.
                AlienCorpse c = new AlienCorpse(Scene, Vector2.Zero, FlipHorizontally, false);
                c.MoveTo(new Vector2(Bounds.Center.X - c.Bounds.Width / 2, Bounds.Max.Y - c.Bounds.Height));
                Scene.BackgroundObjects.Add(c);
            }
        }

        public override void Update(ControlState state)
        {
            // The vector runs from this alien's centre to the player's centre and is then scaled
            // to length SPEED. For example, an offset of (30, 40) has length 50 and becomes (0.06,
            // 0.08). When the centres coincide the length check skips the division, and the
            // velocity stays zero.
            Velocity = Scene.PlayerCharacter.Bounds.Center - Bounds.Center;
            if (Velocity.Length() != 0)
            {
                Velocity = Velocity * SPEED / Velocity.Length();
            }
            // The alien faces right only while moving right. At zero velocity it faces left.
            FlipHorizontally = Velocity.X > 0;

            // Clamping at zero means the timer can never go negative, even if it is already zero.
            fireCounter = Math.Max(fireCounter - 1, 0);
            if (fireCounter == 0)
            {
                Game.PlaySound(fireSound);
                LaserBlast l = new LaserBlast(Scene, Vector2.Zero, Vector2.Zero);
                Vector2 position = BARREL_POSITION;
                if (FlipHorizontally)
                {
                    // Mirrors the barrel for a right-facing sprite. For example, with a bounds
                    // width of 10, X 0 becomes 10, while Y stays at 5.5.
                    position = new Vector2(Bounds.Width - position.X, position.Y);
                }
                l.MoveCenterTo(Bounds.Min + position);
                // The blast aims from its own centre at the player's current centre. It travels at
                // speed 2, which does not depend on the alien's SPEED.
                l.Velocity = Scene.PlayerCharacter.Bounds.Center - l.Bounds.Center;
                if (l.Velocity.Length() != 0)
                {
                    l.Velocity = l.Velocity * 2 / l.Velocity.Length();
                }
                Scene.EnemyBullets.Add(l);
                fireCounter = FIRE_PERIOD + Game.Random.Next(FIRE_PERIOD_NOISE);
            }
            
            base.Update(state);
        }
        /// <summary>
        /// Random.Next(n) returns 0 to n-1, so each of the ten messages is equally likely.
        /// </summary>
        public override string GenerateDeathMessage()
        {
            int index = Game.Random.Next(DEATH_MESSAGES.Length);
            return DEATH_MESSAGES[index];
        }
    }
}
