using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace WagonAdventure {
    /// <summary>
    /// Spawns a collection of crows over time.
    /// </summary>
    public class CrowMurder : ActionSceneComponent {
        #region Constants
        /// <summary>
        /// The random vertical spread of the crows.
        /// </summary>
        public const float Y_NOISE = 20;

        /// <summary>
        /// All crows travel at this speed.
        /// </summary>
        public const int SPEED = 2;
        #endregion

        #region Fields
        /// <summary>
        /// The probability a crow appears per tick.
        /// </summary>
        private double p;

        /// <summary>
        /// Total number of crows left to appear.
        /// </summary>
        private int enemiesLeft;

        /// <summary>
        /// The position of all the crows.
        /// </summary>
        private Vector2 position;

        /// <summary>
        /// True if position has been set.
        /// </summary>
        private bool positionSet;

        /// <summary>
        /// True if they spawn on the left.
        /// </summary>
        private bool left;
        #endregion

        #region Constructors
        /// <summary>
        /// Frequently spawn crows.
        /// </summary>
        /// <param name="p">The probability a crow appears per tick.</param>
        /// <param name="numEnemies">Total number of crows to appear.</param>
        public CrowMurder(ActionScene scene, double p, int numEnemies)
            : base(scene) {
            this.p = p;
            this.enemiesLeft = numEnemies;
            // The first crow decides the side and the height for the whole murder.
            position = Vector2.Zero;
            positionSet = false;
        }

        #endregion

        #region Properties
        /// <summary>
        /// EnemiesLeft.
        /// </summary>
        public int EnemiesLeft {
            get {
                return enemiesLeft;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Spawn crows.
        /// </summary>
        /// <param name="state">Not used here.</param>
        public override void Update(ControlState state) {
            // Each crow uses up one of the count. A crow that can't be placed gives it back, so
            // the total spawned stays at numEnemies.
            if (enemiesLeft > 0 && Game.Random.NextDouble() < p) {
                enemiesLeft--;
                if (!positionSet) {
                    // The side is chosen once, and every later crow flies the same way.
                    left = Game.Random.Next(2) == 0;
                    Crow c = new Crow(Scene, Vector2.Zero, left ? SPEED : -SPEED);
                    if (left) {
                        // The first crow starts just off screen on its side, at the player's
                        // height at that moment.
                        c.MoveTo(new Vector2(Scene.PlayArea.Min.X - c.Bounds.Width,
                            Scene.PlayerCharacter.Bounds.Center.Y -
                            c.Bounds.Height / 2));
                    } else {
                        c.MoveTo(new Vector2(Scene.PlayArea.Max.X,
                            Scene.PlayerCharacter.Bounds.Center.Y -
                            c.Bounds.Height / 2));
                    }
                    // Later crows are placed around this centre, not around the player.
                    position = c.Bounds.Center;
                    Scene.EnemyCharacters.Add(c);
                    positionSet = true;
                } else {
                    Crow c = new Crow(Scene, Vector2.Zero, left ? SPEED : -SPEED);
                    Vector2 copyPosition = position;
                    // This adds an offset in [-Y_NOISE/2, Y_NOISE/2). With Y_NOISE 20 that is -10
                    // to +10 pixels.
                    copyPosition.Y += (float)(Game.Random.NextDouble() * Y_NOISE);
                    copyPosition.Y -= Y_NOISE / 2;
                    c.MoveCenterTo(copyPosition);
                    c.ConstrainYToPlayArea();
                    // A crow that would overlap an enemy is dropped and its count given back, so
                    // the spawn tries again on a later tick.
                    if (Scene.EnemyCharacters.Any(oe => oe.Bounds.Intersects(
                        c.Bounds))) {
                        enemiesLeft++;
                    } else {
                        Scene.EnemyCharacters.Add(c);
                    }
                }
            }
            if (enemiesLeft == 0) {
                // Once every crow has been placed, the spawner removes itself.
                Remove = true;
            }
        }

        #endregion
    }
}
