using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    /// <summary>
    /// A thrown dinosaur egg.
    /// </summary>
    public class ThrownDinoEgg : Projectile {
        #region Constants
        /// <summary>
        /// The sprite.
        /// </summary>
        public const string SPRITE = "Graphics/dinoegg";

        /// <summary>
        /// The sound played when the egg hatches.
        /// </summary>
        public const string SOUND = "Sounds/falcon";

        /// <summary>
        /// The number of chunks that the egg explodes into when it dies.
        /// </summary>
        public const int EXPLOSION_CHUNKS = 4;
        #endregion

        #region Fields
        /// <summary>
        /// The sound is loaded once in the constructor so that a hatch does not load it again.
        /// </summary>
        private SoundEffect sound;
        #endregion

        #region Constructors
        /// <summary>
        /// A thrown dinosaur egg.
        /// </summary>
        public ThrownDinoEgg(ActionScene scene, Vector2 position, Vector2 velocity)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position,
            velocity) {
            DamageType = DamageType.NORMAL;
            sound = Game.LoadSound(SOUND);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Hatches a baby pterodactyl when the egg hits a character.
        /// </summary>
        public override void CollideWithCharacter(Character c) {
            // The base collision runs first, and then the hatch effects follow it.
            base.CollideWithCharacter(c);
            // The hatchling starts at zero and is then centred on the egg, so it appears where the
            // egg broke.
            BabyPterodactyl p = new BabyPterodactyl(Scene, Vector2.Zero);
            p.MoveCenterTo(Bounds.Center);
            // The hatchling goes into PlayerBullets, so it counts on the player's side.
            Scene.PlayerBullets.Add(p);
            ExplodeIntoChunks(EXPLOSION_CHUNKS);
            Game.PlaySound(sound);
        }

        /// <summary>
        /// Death messages.
        /// </summary>
        public override string GenerateDeathMessage() {
            // This reuses the laser blast's death messages instead of keeping a list of its own.
            return LaserBlast.DEATH_MESSAGES[Game.Random.Next(
                LaserBlast.DEATH_MESSAGES.Length)];
        }
        #endregion
    }
}
