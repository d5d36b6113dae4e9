using Microsoft.Xna.Framework;

namespace WagonAdventure {
    /// <summary>
    /// Spawns powerups at a random rate until they're all gone.
    /// </summary>
    public class Powerups : ActionSceneComponent {
        #region Constants
        /// <summary>
        /// The random probability of a powerup spawning in at a given tick.
        /// </summary>
        public const double POWERUP_P = .00125;

        /// <summary>
        /// The number of powerups.
        /// </summary>
        public const int MAX_POWERUPS = 3;

        /// <summary>
        /// When powerups is set to INFINITE, never remove this component by itself.
        /// </summary>
        public const int INFINITE = -1;
        #endregion

        #region Fields
        /// <summary>
        /// The powerups left to spawn.
        /// </summary>
        private int powerupsLeft;
        #endregion

        #region Constructors
        /// <summary>
        /// A creator of powerups.
        /// </summary>
        public Powerups(ActionScene scene, int powerups)
            : base(scene) {
            // A count of INFINITE means powerups keep spawning and this component is never
            // removed.
            powerupsLeft = powerups;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Spawn a powerup if powerups are still left.
        /// </summary>
        /// <param name="state">Not used here.</param>
        public override void Update(ControlState state) {
            // A count of zero or below, other than INFINITE, spawns nothing.
            if (powerupsLeft == INFINITE || powerupsLeft > 0) {
                // This succeeds with a chance of POWERUP_P, 0.125%, so a powerup comes about once
                // in 800 ticks.
                if (Game.Random.NextDouble() > 1 - POWERUP_P) {
                    // The count drops before placing, and is given back if the powerup lands on
                    // the player.
                    powerupsLeft = (powerupsLeft != INFINITE) ?
                        powerupsLeft - 1 : powerupsLeft;
                    Powerup p = Powerup.Random(Scene, Vector2.Zero);
                    // place ahead of the player when the scene scrolls
                    if (Scene.ScrollingVelocity.Length() != 0) {
                        // When the scene scrolls, the powerup is placed to the right of the play
                        // area so it scrolls in.
                        Scene.PlaceRightOfPlayArea(p);
                    } else {
                        Scene.PlaceInSafePlayArea(p);
                    }
                    // A powerup that would appear on top of the player is thrown away.
                    if (!p.Bounds.Intersects(Scene.PlayerCharacter.Bounds)) {
                        Scene.Powerups.Add(p);
                    } else if (powerupsLeft != INFINITE) {
                        powerupsLeft++; // so we don't accidentally skip one
                    }
                }
            }
            if (powerupsLeft == 0) {
                // The spawner removes itself once its count is used up. An INFINITE count is -1,
                // so it never ends up here.
                Remove = true;
            }
        }
        #endregion
    }
}
