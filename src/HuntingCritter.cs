/*
 * Critters wander with small random velocities and bolt sideways once the player comes near, and
 * after that they never wander again. The constructor seeds a wandering velocity. Each Update
 * either starts a flight, re-rolls the wandering direction, or keeps the current course, then lets
 * the Animal base act and calls BounceY. The static Random factory builds one of five concrete
 * critters at a given position.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public abstract class HuntingCritter : Animal {
        /* HUNTING CRITTER:
         * A hunting critter frolics back and forth, and runs away from the
         * player when she's close enough. */

        public const double SWITCH_DIRECTION_P = .01;
        public const float FROLIC_SPEED = .125f;
        public const float FLEE_SPEED = 1f;

        /// <summary>
        /// This flag latches: Update sets it once the player is within 30 units and never clears
        /// it.
        /// </summary>
        bool flee;

        #region Public properties and methods
        public HuntingCritter(ActionScene scene, Texture2D sprite, Vector2 position,
            int foodAmount)
        : base(scene, sprite, position, foodAmount) {
            flee = false;
            Velocity = scene.Game.Random.GaussianRandomVector2() * FROLIC_SPEED;
        }

        public bool Flee {
            set {
                flee = value;
            }
            get {
                return flee;
            }
        }

        public override void Update(ControlState controlState) {
            if (!flee) {
                if (Vector2.Distance(Scene.PlayerCharacter.Bounds.Center,
                    Bounds.Center) < 30f) {
                    Flee = true;
                    // If the player is to the left, the critter runs right at 1 plus the negated
                    // scroll X; for example, a scroll X of -0.5 gives a speed of 1.5. Otherwise it
                    // runs left at speed 1. Velocity is never touched again while fleeing, so this
                    // course holds from then on.
                    if (Scene.PlayerCharacter.Bounds.Center.X < Bounds.Center.X) {
                        Velocity = new Vector2(-Scene.ScrollingVelocity.X + 1, 0);
                    }
                    else Velocity = new Vector2(-1, 0);
                } else if (Scene.Game.Random.NextDouble() < SWITCH_DIRECTION_P) {
                    Velocity = Scene.Game.Random.GaussianRandomVector2() * FROLIC_SPEED;
                }
            }
            base.Update(controlState);
            BounceY();
        }
        #endregion

        #region Factory methods
        public static HuntingCritter Random(ActionScene scene, Vector2 position) {
            HuntingCritter critter = null;
            // Next(5) yields 0 to 4, one case per critter. The default case sends any other value
            // to Turkey, so the method never returns null.
            switch (scene.Game.Random.Next(5)) {
                case 0:
                    critter = new Buck(scene, position);
                    break;
                case 1:
                    critter = new Skunk(scene, position);
                    break;
                case 2:
                    critter = new Squirrel(scene, position);
                    break;
                case 3:
                    critter = new Fawn(scene, position);
                    break;
                case 4:
                default:
                    critter = new Turkey(scene, position);
                    break;
            }
            return critter;
        }
        #endregion
    }
}
