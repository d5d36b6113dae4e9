using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
namespace WagonAdventure
{
    /// <summary>
    /// Enemy ninja who teleports away from the player and occasionally throws ninja stars.
    /// </summary>
    public class NinjaStarNinja : EnemyOnFoot
    {
        /// <summary>
        /// Sprite path on contnet manager.
        /// </summary>
        public const string SPRITE = "Graphics/ninja";

        /// <summary>
        /// Sound effect for firing.
        /// </summary>
        public const string FIRE_SOUND = "Sounds/arrow";

        /// <summary>
        /// Period between shots for the ninja.
        /// </summary>
        public const int FIRE_PERIOD = 60;

        /// <summary>
        /// Noise in the shot period.
        /// </summary>
        public const int FIRE_PERIOD_NOISE = 60;

        /// <summary>
        /// Health of the enemy.
        /// </summary>
        public const int HEALTH = 5;

        /// <summary>
        /// Blood spray count on hit.
        /// </summary>
        public const int BLOOD_AMOUNT = 40;

        /// <summary>
        /// Number of chunk sprites to generate on explosion.
        /// </summary>
        public const int EXPLOSION_CHUNKS = 4;

        /// <summary>
        /// Number of pixels away player can get before the ninja teleports.
        /// </summary>
        public const float TELEPORT_THRESHOLD = 20;

        /// <summary>
        /// Number of tries to foind a position for the ninja.
        /// </summary>
        public const int PLACEMENT_TRIES = 10;

        /// <summary>
        /// Messages when killed by a ninja.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "A ninja hit * with a ninja star at close range.",
            "A ninja threw a ninja star into *'s face.",
            "* was hit by a ninja star at close range.",
            "* was killed by a ninja.",
            "A ninja killed *.",
            "A ninja threw a ninja star into *'s eye.",
            "A ninja tossed a ninja star into *'s brain.",
            "A ninja killed * at close range.",
            "A ninja murdered *.",
            "* was murdered by a ninja."
        };

        /// <summary>
        /// Sound effect for firing.
        /// </summary>
        SoundEffect fireSound;

        /// <summary>
        /// Time to wait in between shots.
        /// </summary>
        int fireCounter;

        /// <summary>
        /// Create a ninja star ninja.
        /// </summary>
        /// <param name="scene">game scene playing the enemy</param>
        /// <param name="position">initial position for the center of the enemy</param>
        public NinjaStarNinja(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(NinjaStarNinja.SPRITE), position)
        {
            Health = HEALTH;
            ScrollWithScene = true;
            Weapon = new NinjaStars(Game, false);
            // The first shot comes after 60 to 119 updates. Later shots use the same range, set
            // after firing.
            fireCounter = FIRE_PERIOD + Game.Random.Next(FIRE_PERIOD_NOISE);
            fireSound = scene.Game.LoadSound(FIRE_SOUND);
        }

        /// <summary>
        /// Ninja is invincible to characters.
        /// </summary>
        /// <param name="c">the character that hit the ninja</param>
        public override void CollideWithCharacter(PlayerCharacter c)
        {
        }

        /// <summary>
        /// Handle death resulting from a given damage type.
        /// Play a sound and adjust the display.
        /// </summary>
        /// <param name="state">damage type causing the death</param>
        public override void Die(DamageType state)
        {
            base.Die(state);
            // The death effect depends on the damage type. Fire and the default case leave a
            // corpse centered on the ninja, marked burnt for fire. Laser leaves only dust, and
            // explosion leaves chunks.
            if (state == DamageType.FIRE)
            {
                SprayBurntBits(BLOOD_AMOUNT);
                NinjaCorpse corpse = new NinjaCorpse(Scene, Vector2.Zero, FlipHorizontally, true);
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
                NinjaCorpse corpse = new NinjaCorpse(Scene, Vector2.Zero, FlipHorizontally, false);
                corpse.MoveCenterTo(Bounds.Center);
                Scene.BackgroundObjects.Add(corpse);
            }
        }

        /// <summary>
        /// Fire at the player if the counter is ready and time permitting.
        /// </summary>
        /// <param name="state">player key input</param>
        public override void Update(ControlState state)
        {
            base.Update(state);
            // teleport away in a puff of smoke when the player gets too close
            if (Bounds.Distance(Scene.PlayerCharacter.Bounds) < TELEPORT_THRESHOLD)
            {
                Smoke smoke = new Smoke(Scene, Vector2.Zero);
                smoke.MoveCenterTo(Bounds.Center);
                Scene.BackgroundObjects.Add(smoke);
                // Placement is capped at PLACEMENT_TRIES attempts. If every attempt lands near the
                // player, the ninja stays at the last spot, which may still be close.
                int numTries = 0;
                // move to a new place but not too close to the player
                do
                {
                    Scene.PlaceInSafePlayArea(this);
                    numTries++;
                    if (numTries >= NinjaStarNinja.PLACEMENT_TRIES) break;
                } while (Bounds.Distance(Scene.PlayerCharacter.Bounds) < TELEPORT_THRESHOLD);
            }
            // The counter stops at zero, so a shot happens on the update when it reaches zero, and
            // then the counter is reset.
            fireCounter = Math.Max(fireCounter - 1, 0);
            if (fireCounter == 0)
            {
                Game.PlaySound(fireSound);
                NinjaStar star = new NinjaStar(Scene, Vector2.Zero, Vector2.Zero);
                WeaponView view = Weapon.GetWeaponView(FacingDirection);
                Vector2 bulletPosition = view.AdjustBulletPosition(FlipHorizontally, GetGunPosition());
                star.MoveCenterTo(bulletPosition);
                // The star aims at the player's center when it is fired and moves at a speed of 2.
                // If the centers coincide, the zero vector is left as is, which avoids dividing by
                // zero.
                star.Velocity = Scene.PlayerCharacter.Bounds.Center - star.Bounds.Center;
                if (star.Velocity.Length() != 0) star.Velocity = star.Velocity * 2 / star.Velocity.Length();
                Scene.EnemyBullets.Add(star);
                fireCounter = FIRE_PERIOD + Game.Random.Next(FIRE_PERIOD_NOISE);
            }
        }

        /// <summary>
        /// Generate a death message that describes how the ninja starr killed the player.
        /// </summary>
        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }

    } // end of class NinjaStarNinja
} // end of namespace WagonAdventure
