/*
 * A slow zombie buffalo that steers toward the player's centre on every update at a fixed speed.
 * It faces the way it moves and ignores contact. It has three health points. How it dies sets its
 * remains: fire leaves burnt bits and a burnt corpse, laser leaves dust, and anything else leaves
 * blood and chunks.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// The zombie buffalo is an enemy that slowly follows the player.
    /// </summary>
    public class ZombieBuffalo : EnemyCharacter
    {
        // === Class Variables ===
        public const string         SPRITE = "Graphics/zombiebuffalo";
        /// <summary>
        /// Within this distance, it keeps its last velocity instead of re-aiming.
        /// </summary>
        public const float          DISTANCE_THRESHOLD = 3.0f;
        /// <summary>
        /// Speed in units per update, set by scaling the direction to this length.
        /// </summary>
        public const float          SPEED = 0.15f;
        /// <summary>
        /// The number of particles sprayed for every death type.
        /// </summary>
        public const int            BLOOD_AMOUNT = 40;
        public const int            HEALTH = 3;
        /// <summary>
        /// Used only for deaths that are neither fire nor laser.
        /// </summary>
        public const int            EXPLOSION_CHUNKS = 4;
        public const int            CHUNKS = 7;
        public const float          CHUNK_POSITION_STD_DEV = 3.0f;

        public static readonly string[] DEATH_MESSAGES = new string[] {
            "* was killed by a zombie bison.",
            "A zombie bison grazed on *'s brains.",
            "A zombie bison ate *.",
            "A zombie bison slowly chewed on * until he died.",
            "* was killed by an undead buffalo.",
            "An undead buffalo killed *.",
            "The undead buffalo used his horns to break open *'s skull and get access to the sweet sweet brains inside.",
            "After * stopped screaming, his death was quite serene as the gentle, majestic undead bison ate him.",
            "An undead buffalo ate *.",
            "An undead buffalo trampled * to death and then ate him."
        };

        // === Constructors ===
        /// <summary>
        /// Creates a new zombie buffalo at the given position.
        /// </summary>
        /// <param name="scene">The scene the enemy is added to.</param>
        public ZombieBuffalo(ActionScene scene, Vector2 position) : 
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            // Its own velocity, not the scene scroll, moves it.
            ScrollWithScene = false;
            Health = HEALTH;
        }

        // === Methods ===
        public override void CollideWithCharacter(PlayerCharacter c)
        {
            // Nothing
        }

        /// <summary>
        /// The base death handling runs first, then the remains for the damage type are added.
        /// </summary>
        public override void Die(DamageType state)
        {
            // Leave remains that depend on the kind of damage
            base.Die(state);
            if (state == DamageType.FIRE)
            {
                SprayBurntBits(BLOOD_AMOUNT);
                // The corpse faces left unless the buffalo was moving right; true marks it as
                // burnt.
                ZombieBuffaloCorpse corpse = new ZombieBuffaloCorpse(this.Scene, Bounds.Min, Velocity.X <= 0, true);
                this.Scene.BackgroundObjects.Add(corpse);
            }
            else if (state == DamageType.LASER)
            {
                SprayDust(BLOOD_AMOUNT);
            }
            else
            {
                SprayBlood(BLOOD_AMOUNT);
                // The fallback also covers any damage type other than fire or laser.
                ExplodeIntoChunks(EXPLOSION_CHUNKS);
            }
        }
        
        public override void Update(ControlState controlState)
        {
            // Get the direction from this buffalo to the player's bounding rectangle.
            BoundingRectangle rect = this.Scene.PlayerCharacter.Bounds;
            // The vector from the buffalo's centre to the player's centre.
            Vector2 direction = rect.Center;
            direction -= Bounds.Center;
            float distance = direction.Length();
            if (distance > DISTANCE_THRESHOLD)
            {
                // Dividing by the distance gives unit length; for a direction of (30, 40), the
                // distance is 50, so the velocity becomes (0.09, 0.12).
                this.Velocity = direction * SPEED / distance;
            }

            // The sprite is mirrored whenever it moves right.
            this.FlipHorizontally = this.Velocity.X > 0;

            // Run the remainder of the enemy routine
            base.Update(controlState);
        }

        public override string GenerateDeathMessage()
        {
            // Returns one of the ten messages at random.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
