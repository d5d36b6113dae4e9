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
    /// A small wild coyote.
    /// </summary>
    public class Coyote : Animal {
        #region Constants
        /// <summary>
        /// The sprite.
        /// </summary>
        public const string SPRITE = "Graphics/coyote";

        /// <summary>
        /// The health.
        /// </summary>
        public const int HEALTH = 1;

        /// <summary>
        /// The starting speed.
        /// </summary>
        public const float SPEED = 1;

        /// <summary>
        /// The food provided by the animal.
        /// </summary>
        public const int FOOD_AMOUNT = 1;

        /// <summary>
        /// The horizontal distance at which the coyote starts chasing.
        /// </summary>
        public const float SWOOP_IN_X_THRESHOLD = 40;

        /// <summary>
        /// Stop chasing if within 3 pixels.
        /// </summary>
        public const float DISTANCE_THRESHOLD = 3;
        #endregion

        #region Fields
        /// <summary>
        /// True if the coyote has seen the player pass by.
        /// </summary>
        private bool swoop;
        #endregion

        #region Constructors
        /// <summary>
        /// A coyote.
        /// </summary>
        public Coyote(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT) {
            // The coyote scrolls with the scene until it starts to chase.
            ScrollWithScene = true;

            Health = HEALTH;

            // The coyote first moves the same way as the scroll. A scroll speed of zero counts as
            // leftward.
            Velocity = new Vector2(scene.ScrollingVelocity.X <= 0 ? -1 : 1, 0);

            // The coyote drifts until the player comes within 40 pixels horizontally.
            swoop = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Flock to the player's center.
        /// </summary>
        /// <param name="controlState">Passed to the base.</param>
        public override void Update(ControlState controlState) {
            // Only the horizontal gap starts the chase, and the height difference does not matter.
            float displacement = Scene.PlayerCharacter.Bounds.Center.X;
            displacement -= Bounds.Center.X;
            displacement = Math.Abs(displacement);
            if (displacement < SWOOP_IN_X_THRESHOLD) {
                // Once the coyote is swooping it never stops, even if the player moves out of
                // range again.
                swoop = true;
            }
            Vector2 direction = Scene.PlayerCharacter.Bounds.Center;
            direction -= Bounds.Center;
            // The full 2D distance is used for steering, unlike the horizontal-only trigger above.
            float distance = direction.Length();

            // move towards player
            if (swoop && distance > DISTANCE_THRESHOLD) {
                // This divides by the distance to keep the speed at SPEED. It is safe because the
                // distance must be over 3. Inside 3 pixels the coyote keeps its last velocity.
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
             "The coyote must have smelled the bacon in *'s pocket.  That would explain why it ate his leg first.",
             "The coyote hungered first for *'s juicy thigh meat.  It ate its way up to his face.",
             "The coyote thought * tasted better than elk--not as good as prairie dog though.",
             "The coyote ripped out *'s jugular and lapped up the blood.",
             "A coyote lunged onto *, biting his jugular.",
             "A hungry coyote ate * alive.",
             "A hungry coyote ate * for dinner.",
             "* was devoured by a hungry coyote.",
             "* was killed by a coyote.",
             "* was eaten by a coyote."
         };
        #endregion
    }
}
