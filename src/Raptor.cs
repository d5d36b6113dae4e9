/*
 * A raptor is a three-health Animal that steers toward the player on every update. It normally
 * moves at a slow walk, and during a randomly triggered lunge it moves at four times that speed. A
 * lunge can only begin within LUNGE_THRESHOLD of the player, but it ends at random regardless of
 * distance. CollideWithCharacter is empty, so contact with the player does nothing in this class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class Raptor : Animal {
        /* RAPTOR:
         * A raptor that runs toward the player in an attempt to
         * ingest him */

        public const string SPRITE = @"Graphics/raptor";
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "* was killed by a velociraptor.",
            "A velociraptor cut *'s throat with its talons.",
            "A velociraptor ate * alive.",
            "A velociraptor killed * with its razor sharp talons.",
            "* was eaten by a velociprator.",
            "* tried to hold still so the velociraptor wouldn't see him.  " +
                "Unfortunately that trick only works on tyrannosaurus.",
            "Before the velocirpator ate * he said \"Clever girl.\"  " +
                "It was a strange, inappropriate thing to say.",
            "* was impressed by how the velociraptors hunted in a pack, " +
                "coordinating to corner him.  He wasn't impressed for long " +
                "because he died.",
            "Did you know velociraptors have serrated teeth for holding prey " +
                "in place?  * learned this when he died.",
            "The velociraptor slashed * with its talons until he bled to death."
        };
        public const int HEALTH = 3;
        public const float STOP_LUNGE_P = .025f;
        public const float LUNGE_P = .05f;
        public const float LUNGE_SPEED = 1f;
        public const float SPEED = .25f;
        public const int FOOD_AMOUNT = 1;
        public const float LUNGE_THRESHOLD = 30;
        public const float DISTANCE_THRESHOLD = 3f;

        /// <summary>
        /// True while the raptor is lunging. Update switches it on and off at random.
        /// </summary>
        bool lunge;

        public Raptor(ActionScene scene, Vector2 position)
        : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT) {
            ScrollWithScene = true;
            lunge = false;
            Health = HEALTH;
        }

        public override void CollideWithCharacter(PlayerCharacter c) {
        }

        public override void Update(ControlState controlState) {
            /* Attack.  This should go before moving. */
            if (!lunge && Game.Random.NextDouble() < LUNGE_P &&
                    Vector2.Distance(Bounds.Center,
                        Scene.PlayerCharacter.Bounds.Center) < LUNGE_THRESHOLD) {
                // Starting a lunge needs a 5% roll and the player within 30 units of the raptor's
                // center. Once lunging, each update has a 2.5% chance to stop, so a lunge lasts
                // about 40 updates on average.
                lunge = true;
            } else if (lunge && Game.Random.NextDouble() < STOP_LUNGE_P) {
                lunge = false;
            }
            { /* Moving */
                Vector2 moveTo = Scene.PlayerCharacter.Bounds.Center;
                moveTo -= Bounds.Center;
                // Within DISTANCE_THRESHOLD, the previous velocity is kept unchanged. This also
                // keeps the division below from ever using a near-zero length.
                if (moveTo.Length() > DISTANCE_THRESHOLD) {
                    // Dividing by the length gives a unit direction. With the player 40 units to
                    // the right, the velocity is (0.25, 0), or (1, 0) while lunging.
                    Velocity = moveTo * (lunge ? LUNGE_SPEED : SPEED) / moveTo.Length();
                }
            }
            
            base.Update(controlState);
        }

        public override string GenerateDeathMessage() {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
