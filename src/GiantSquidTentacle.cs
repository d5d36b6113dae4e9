/*
 * One tentacle of the giant squid, picked by index 0 to 4, which takes its sprite and its ink
 * spawn offset from the matching array entries. Each Update counts down a fire timer. When the
 * timer reaches zero, the tentacle launches squid ink toward the player and waits FIRE_PERIOD
 * ticks. Start delays are staggered by index, so the tentacles fire in turn.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public class GiantSquidTentacle : EnemyCharacter
    {
        public static readonly string[] SPRITES = { "Graphics/squidtentaclea", "Graphics/squidtentacleb", "Graphics/squidtentaclec", "Graphics/squidtentacled", "Graphics/squidtentaclee" };
        /// <summary>
        /// Offsets from the tentacle's top-left corner where ink is spawned, one per sprite; num
        /// must be a valid index into both arrays.
        /// </summary>
        public static readonly Vector2[] OFFSETS = { new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 5.5f), new Vector2(0.5f, 9.5f), new Vector2(0.5f, 15.5f) };
        public const int EXPLOSION_CHUNKS = 4;
        public const int BLOOD_AMOUNT = 40;
        public const string FIRE_SOUND = "Sounds/arrow";
        public const int HEALTH = 10;
        public const int NUM_TENTACLES = 5;
        public const int INIT_FIRE_PERIOD = 90;
        public const int FIRE_PERIOD = 200;

        private SoundEffect fireSound;
        private int fireCounter;
        private Vector2 inkOffset;

        public GiantSquidTentacle(ActionScene scene, Vector2 position, int num)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITES[num]), position)
        {
            ScrollWithScene = false;
            Health = HEALTH;
            inkOffset = OFFSETS[num];
            // Integer math staggers the first shot: num 0 waits 90 ticks, num 2 waits 90 + 400 / 5
            // = 170, and num 4 waits 250.
            fireCounter = INIT_FIRE_PERIOD + FIRE_PERIOD * num / NUM_TENTACLES;
            fireSound = scene.Game.LoadSound(FIRE_SOUND);
        }

        /// <summary>
        /// Left empty, so touching the player does nothing in this class.
        /// </summary>
        public override void CollideWithCharacter(PlayerCharacter c)
        {
        }

        public override void Update(ControlState state)
        {
            fireCounter = Math.Max(fireCounter - 1, 0);
            if (fireCounter == 0)
            {
                Game.PlaySound(fireSound);
                SquidInk si = new SquidInk(Scene, Vector2.Zero, Vector2.Zero);
                si.MoveCenterTo(Bounds.Min + inkOffset);
                si.Velocity = Scene.PlayerCharacter.Bounds.Center - si.Bounds.Center;
                // Scales the aim vector to length 2. If the ink spawns exactly on the player's
                // center, the length is zero and the ink keeps zero velocity instead of dividing
                // by zero.
                if (si.Velocity.Length() != 0)
                {
                    si.Velocity = si.Velocity * 2.0f / si.Velocity.Length();
                }
                Scene.EnemyBullets.Add(si);
                fireCounter = FIRE_PERIOD;
            }

            base.Update(state);
        }

        public override void Die(DamageType state)
        {
            base.Die(state);
            if (state == DamageType.FIRE)
            {
                SprayBurntBits(BLOOD_AMOUNT);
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
            }
        }

        public override string GenerateDeathMessage()
        {
            // Shares the squid's death messages.
            return GiantSquid.DEATH_MESSAGES[Game.Random.Next(GiantSquid.DEATH_MESSAGES.Length)];
        }
    }
}
