using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure {
    /// <summary>
    /// A giant ant that flocks to the player or to a leader.
    /// </summary>
    public class Ant : Animal {
        #region Constants
        /// <summary>
        /// The sprite.
        /// </summary>
        public const string SPRITE = "Graphics/ant";

        /// <summary>
        /// The starting health.
        /// </summary>
        public const int HEALTH = 1;

        /// <summary>
        /// The starting speed.
        /// </summary>
        public const float SPEED = .75f;

        /// <summary>
        /// The food provided by the animal.
        /// </summary>
        public new const int FOOD_AMOUNT = 1;

        /// <summary>
        /// Stop chasing if within 3 pixels.
        /// </summary>
        public const float DISTANCE_THRESHOLD = 3;
        #endregion

        #region Fields
        /// <summary>
        /// If set, then chase this enemy character.
        /// </summary>
        private EnemyCharacter leader;
        #endregion

        #region Constructors
        /// <summary>
        /// An ant.
        /// </summary>
        public Ant(ActionScene scene, Vector2 position, EnemyCharacter leader)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT) {
            // The leader may be null. In that case the ant chases the player.
            this.leader = leader;
            // The ant scrolls with the scene as well as steering itself.
            ScrollWithScene = true;

            // With one health, any single hit kills the ant.
            Health = HEALTH;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Flock to the player's center.  Prioritizes the leader.
        /// </summary>
        /// <param name="controlState">Passed to the base.</param>
        public override void Update(ControlState controlState) {
            // stop following a dead leader
            if (leader != null && leader.Dead) {
                // Once dropped, the leader is never taken back, so the ant follows the player from
                // then on.
                leader = null;
            }

            // The target is the leader if there is one, and otherwise the player.
            Vector2 direction = Vector2.Zero;
            if (leader != null) {
                direction = leader.Bounds.Center;
            } else {
                direction = Scene.PlayerCharacter.Bounds.Center;
            }
            direction -= Bounds.Center;
            // The ant steers toward the target at SPEED pixels per tick.
            float distance = direction.Length();

            // move towards player
            if (distance > DISTANCE_THRESHOLD || 
                (leader != null && distance != 0)) {
                // With a leader, the ant keeps steering even inside 3 pixels and only stops on an
                // exact overlap, since a zero distance would divide by zero. Near the player, it
                // keeps its last velocity.
                Velocity = direction * SPEED / distance;
            }
            base.Update(controlState);
        }

        /// <summary>
        /// Chosen random string from list.
        /// </summary>
        public override string GenerateDeathMessage() {
            // Next(Length) gives a valid index into the messages.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
        #endregion

        #region Static fields
        /// <summary>
        /// Death messages.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = { 
             "A giant ant bite is similar to a regular ant bite but bigger.  It was big enough to kill *.",
             "Ants are incredibly strong for their size.  A giant ant therefore had little trouble killing *.",
             "As the giant ant ate *, he remembered burning ants with a magnifiying glass as a kid.  Perhaps this was karma.",
             "Ant colonies can have hundreds of thousands of ants.  It only took one giant ant to kill *.",
             "A giant ant bit off *'s head.",
             "A giant ant snipped * in half like a blade of grass.",
             "* was killed by a giant ant.",
             "A giant ant killed *.",
             "* died of a giant ant bite.",
             "A giant ant bit * to death."
         };
        #endregion
    }
}
